/*
 * Binds a creatable COM class that implements IMediaItem. Constructing it creates the COM object
 * named by its class GUID, and both extern getters forward to that object under DispIds 16 and 17.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[ComImport, Guid("BB24BBFE-1EEC-422B-A397-EDBC31FB3A56"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class MediaItemClass : IMediaItem, MediaItem
	{
		[DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string getAttributeName([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string getItemInfo([In] [MarshalAs(UnmanagedType.BStr)] string bstrItemName);
	}
}
