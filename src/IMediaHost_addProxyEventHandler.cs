/*
 * Handler type for IMediaHost addProxy calls; it receives the proxy marshalled as IUnknown.
 */
using System.Runtime.InteropServices;

namespace BrowseUI
{
	[ComVisible(false)]
	public delegate void IMediaHost_addProxyEventHandler([MarshalAs(UnmanagedType.IUnknown)] object pProxy);
}
