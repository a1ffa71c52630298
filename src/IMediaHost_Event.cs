using System.Runtime.InteropServices;

namespace BrowseUI
{
	/// <summary>
	/// Event interface of the IMediaHost source. The runtime backs it with IMediaHost_EventProvider,
	/// which advises one sink per added handler.
	/// </summary>
	[ComEventInterface(typeof(IMediaHost), typeof(IMediaHost_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface IMediaHost_Event
	{
		void add_getMediaPlayer(IMediaHost_getMediaPlayerEventHandler handler);

		void remove_getMediaPlayer(IMediaHost_getMediaPlayerEventHandler handler);

		void add_playURL(IMediaHost_playURLEventHandler handler);

		void remove_playURL(IMediaHost_playURLEventHandler handler);

		void add_addProxy(IMediaHost_addProxyEventHandler handler);

		void remove_addProxy(IMediaHost_addProxyEventHandler handler);

		void add_removeProxy(IMediaHost_removeProxyEventHandler handler);

		void remove_removeProxy(IMediaHost_removeProxyEventHandler handler);
	}
}
