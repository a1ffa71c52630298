/*
 * Declares an IUnknown-only COM interface that callers reach by vtable slot in declared order.
 * MediaBehaviorClass also lists it as an event source, and IMediaHost_SinkHelper implements it to
 * receive those calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("EF508010-C806-4356-8492-D15E616F6F37")]
	public interface IMediaHost
	{
		/// <summary>
		/// ppPlayer is passed by reference, so the callee may replace the object the caller passed
		/// in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMediaPlayer([MarshalAs(UnmanagedType.IUnknown)] ref object ppPlayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void playURL([MarshalAs(UnmanagedType.BStr)] string bstrURL, [MarshalAs(UnmanagedType.BStr)] string bstrMIME);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void addProxy([MarshalAs(UnmanagedType.IUnknown)] object pProxy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void removeProxy([MarshalAs(UnmanagedType.IUnknown)] object pProxy);
	}
}
