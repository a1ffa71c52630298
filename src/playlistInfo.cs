using System.Runtime.InteropServices;

namespace BrowseUI
{
	/// <summary>
	/// Coclass interface of playlistInfoClass, so new playlistInfo() creates that class. It has
	/// IPlaylistInfo's Guid.
	/// </summary>
	[ComImport, Guid("BB24BBE2-1EEC-422B-A397-EDBC31FB3A56"), CoClass(typeof(playlistInfoClass))]
	public interface playlistInfo : IPlaylistInfo
	{
	}
}
