/*
 * Parameterless handler type for the _mbEvents OnPlayStateChange notification.
 */
using System.Runtime.InteropServices;

namespace BrowseUI
{
	[ComVisible(false)]
	public delegate void _mbEvents_OnPlayStateChangeEventHandler();
}
