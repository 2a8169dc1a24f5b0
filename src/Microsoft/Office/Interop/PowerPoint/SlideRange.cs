/*
 * Declares the COM interface for a set of selected slides, which can be enumerated, counted, or
 * indexed through its default member to get a Slide.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [Guid("9149346B-5A91-11CF-8700-00AA0060263B")]
    public interface SlideRange : IEnumerable
    {
        /// <summary>
        /// The index is marshalled as a VARIANT (UnmanagedType.Struct), so it is typed object
        /// rather than int.
        /// </summary>
        [DispId(0)]
        Slide this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(11)]
        int Count
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }
}
