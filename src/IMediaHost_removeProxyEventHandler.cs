/*
 * Handler type for removeProxy calls; it receives the proxy marshalled as IUnknown.
 */
using System.Runtime.InteropServices;

namespace BrowseUI
{
	[ComVisible(false)]
	public delegate void IMediaHost_removeProxyEventHandler([MarshalAs(UnmanagedType.IUnknown)] object pProxy);
}
