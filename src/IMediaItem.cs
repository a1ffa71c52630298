/*
 * Declares a dual COM interface with two string getters. One returns an attribute name for an
 * integer index and the other returns information for a named item. Late-bound callers reach them
 * by DispIds 16 and 17.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[ComImport, Guid("BB24BBE1-1EEC-422B-A397-EDBC31FB3A56"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMediaItem
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getAttributeName([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getItemInfo([In] [MarshalAs(UnmanagedType.BStr)] string bstrItemName);
	}
}
