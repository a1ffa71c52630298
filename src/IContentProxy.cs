/*
 * Declares a COM interface bound through IUnknown only, so callers reach its three methods by
 * vtable slot. Changing their declared order would send calls to the wrong native method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("EF508011-C806-4356-8492-D15E616F6F37")]
	public interface IContentProxy
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCreatedPlayer();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void fireEvent(contentProxyEvent @event);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void detachPlayer();
	}
}
