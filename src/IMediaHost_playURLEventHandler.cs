/*
 * Handler type for playURL calls; it takes the URL and MIME strings passed as BSTRs.
 */
using System.Runtime.InteropServices;

namespace BrowseUI
{
	[ComVisible(false)]
	public delegate void IMediaHost_playURLEventHandler([MarshalAs(UnmanagedType.BStr)] string bstrURL, [MarshalAs(UnmanagedType.BStr)] string bstrMIME);
}
