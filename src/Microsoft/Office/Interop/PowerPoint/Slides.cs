/*
 * Declares the COM interface for a presentation's slide collection; it extends Collection and adds
 * a count and a default indexer that returns Slide objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [Guid("91493469-5A91-11CF-8700-00AA0060263B")]
    public interface Slides : Collection
    {
        [DispId(11)]
        int Count
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Dispatch ID 0 makes this the default member, and its index is passed as a VARIANT
        /// object.
        /// </summary>
        [DispId(0)]
        Slide this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
