/*
 * Declares a COM-imported class whose two method bodies are not written in C# and are reached
 * through the COM object instead, each returning a BSTR marshalled as a string.
 */
namespace BrowseUI
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("BB24BBFD-1EEC-422B-A397-EDBC31FB3A56"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class playlistInfoClass : IPlaylistInfo, playlistInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern string getAttributeName([In] int lIndex);
        /// <summary>
        /// Dispatch id 0x15, which is 21, passes the item name in as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern string getItemInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrItemName);
    }
}
