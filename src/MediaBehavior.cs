using System.Runtime.InteropServices;

namespace BrowseUI
{
	/// <summary>
	/// Coclass interface of MediaBehaviorClass, so new MediaBehavior() creates that class. It has
	/// IMediaBehavior's Guid, and its events come from the default source _mbEvents.
	/// </summary>
	[ComImport, Guid("BB24BBE0-1EEC-422B-A397-EDBC31FB3A56"), CoClass(typeof(MediaBehaviorClass))]
	public interface MediaBehavior : IMediaBehavior, _mbEvents_Event
	{
	}
}
