using System.Runtime.InteropServices;

namespace BrowseUI
{
	/// <summary>
	/// Coclass interface of MediaItemClass, so new MediaItem() creates that class. It has
	/// IMediaItem's Guid.
	/// </summary>
	[ComImport, Guid("BB24BBE1-1EEC-422B-A397-EDBC31FB3A56"), CoClass(typeof(MediaItemClass))]
	public interface MediaItem : IMediaItem
	{
	}
}
