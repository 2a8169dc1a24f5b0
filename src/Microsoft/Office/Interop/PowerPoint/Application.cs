/*
 * Declares the part of PowerPoint's COM Application object that the add-in reads: the active
 * window, the active presentation and the version string, each a read-only property reached by its
 * dispatch id.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    public interface Application
    {
        [DispId(2004)]
        DocumentWindow ActiveWindow
        {
            // InternalCall with the Runtime code type leaves the getter bodiless, so COM interop
            // makes the call.
            [DispId(2004)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2005)]
        Presentation ActivePresentation
        {
            [DispId(2005)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2015)]
        string Version
        {
            [DispId(2015)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
