using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [Guid("9149346A-5A91-11CF-8700-00AA0060263B")]
    public interface Slide
    {
        [DispId(2010)]
        SlideShowTransition SlideShowTransition
        {
            [DispId(2010)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// 1-based position of the slide in its presentation.
        /// </summary>
        [DispId(2012)]
        int SlideIndex
        {
            [DispId(2012)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Writes the slide as an image file; a scale of 0 keeps the slide's own size.
        /// </summary>
        [DispId(2027)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Export([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.BStr)] string FilterName, [In] int ScaleWidth = 0, [In] int ScaleHeight = 0);
    }
}
