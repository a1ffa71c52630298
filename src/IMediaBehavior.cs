/*
 * Declares a dual COM interface with three methods that return nothing. Late-bound callers reach
 * them by DispIds 1 to 3 and early-bound callers by vtable slot in declared order, so both the ids
 * and the order must stay as they are.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("BB24BBE0-1EEC-422B-A397-EDBC31FB3A56")]
	public interface IMediaBehavior
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void playURL([MarshalAs(UnmanagedType.BStr)] string bstrURL, [MarshalAs(UnmanagedType.BStr)] string bstrMIME);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void stop();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void playNext();
	}
}
