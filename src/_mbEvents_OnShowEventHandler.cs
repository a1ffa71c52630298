/*
 * Declares a parameterless callback type that is kept hidden from COM.
 */
namespace BrowseUI
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _mbEvents_OnShowEventHandler();
}
