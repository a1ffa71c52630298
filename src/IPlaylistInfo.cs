/*
 * Declares a dual COM interface with the same two string getters as IMediaItem, one taking an
 * integer index and one taking an item name. It has its own interface GUID, and its DispIds are 20
 * and 21.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("BB24BBE2-1EEC-422B-A397-EDBC31FB3A56")]
	public interface IPlaylistInfo
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getAttributeName([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getItemInfo([In] [MarshalAs(UnmanagedType.BStr)] string bstrItemName);
	}
}
