/*
 * Parameterless handler type for the _mbEvents OnHide notification.
 */
using System.Runtime.InteropServices;

namespace BrowseUI
{
	[ComVisible(false)]
	public delegate void _mbEvents_OnHideEventHandler();
}
