/*
 * Declares a dispatch-only COM event interface with four parameterless notifications. Because it
 * is IDispatch-based, the source invokes them by DispIds 4001 to 4004 rather than by slot, so
 * those ids bind each call, not the declaration order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[ComImport, Guid("BB24BBEF-1EEC-422B-A397-EDBC31FB3A56"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _mbEvents
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4001)]
		void OnOpenStateChange();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4002)]
		void OnPlayStateChange();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4003)]
		void OnShow();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4004)]
		void OnHide();
	}
}
