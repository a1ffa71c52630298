/*
 * Parameterless handler type for the _mbEvents OnOpenStateChange notification.
 */
using System.Runtime.InteropServices;

namespace BrowseUI
{
	[ComVisible(false)]
	public delegate void _mbEvents_OnOpenStateChangeEventHandler();
}
