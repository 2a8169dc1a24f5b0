/*
 * Declares the COM interface for a PowerPoint document window, which exposes the window's current
 * selection and its caption; the caption is the default member, reached by dispatch ID 0.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [DefaultMember("Caption")]
    [Guid("91493457-5A91-11CF-8700-00AA0060263B")]
    public interface DocumentWindow
    {
        /// <summary>
        /// Starting point for reaching the selected slides through Selection.SlideRange.
        /// </summary>
        [DispId(2003)]
        Selection Selection
        {
            [DispId(2003)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0)]
        string Caption
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
