using System.Runtime.InteropServices;

namespace BrowseUI
{
	/// <summary>
	/// Event interface of the _mbEvents source. The runtime backs it with _mbEvents_EventProvider,
	/// which advises one sink per added handler.
	/// </summary>
	[ComEventInterface(typeof(_mbEvents), typeof(_mbEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _mbEvents_Event
	{
		void add_OnOpenStateChange(_mbEvents_OnOpenStateChangeEventHandler handler);

		void remove_OnOpenStateChange(_mbEvents_OnOpenStateChangeEventHandler handler);

		void add_OnPlayStateChange(_mbEvents_OnPlayStateChangeEventHandler handler);

		void remove_OnPlayStateChange(_mbEvents_OnPlayStateChangeEventHandler handler);

		void add_OnShow(_mbEvents_OnShowEventHandler handler);

		void remove_OnShow(_mbEvents_OnShowEventHandler handler);

		void add_OnHide(_mbEvents_OnHideEventHandler handler);

		void remove_OnHide(_mbEvents_OnHideEventHandler handler);
	}
}
