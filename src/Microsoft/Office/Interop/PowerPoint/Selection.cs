/*
 * Declares the COM interface for a window's selection; its only member returns the selected slides
 * as a SlideRange under dispatch ID 2008.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [Guid("91493454-5A91-11CF-8700-00AA0060263B")]
    public interface Selection
    {
        [DispId(2008)]
        SlideRange SlideRange
        {
            [DispId(2008)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
