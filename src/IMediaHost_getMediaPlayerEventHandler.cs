/*
 * Handler type for getMediaPlayer calls; a value assigned to ppPlayer returns to the caller.
 */
using System.Runtime.InteropServices;

namespace BrowseUI
{
	[ComVisible(false)]
	public delegate void IMediaHost_getMediaPlayerEventHandler([MarshalAs(UnmanagedType.IUnknown)] ref object ppPlayer);
}
