/*
 * Declares the COM interface for a slide's show transition, with readable and writable properties
 * for advancing automatically, the advance delay, and whether the slide is hidden. Each getter and
 * setter is dispatched by the DispId placed on it, and values set here are passed in to the COM
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [Guid("91493471-5A91-11CF-8700-00AA0060263B")]
    public interface SlideShowTransition
    {
        /// <summary>
        /// Uses MsoTriState rather than bool, so true is written as msoTrue (-1), not as a .NET
        /// true.
        /// </summary>
        [DispId(2004)]
        MsoTriState AdvanceOnTime
        {
            [DispId(2004)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(2004)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// The delay is a float, so fractional values can be set.
        /// </summary>
        [DispId(2005)]
        float AdvanceTime
        {
            [DispId(2005)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(2005)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Also an MsoTriState, so hiding a slide means setting msoTrue (-1) and showing it means
        /// msoFalse (0).
        /// </summary>
        [DispId(2007)]
        MsoTriState Hidden
        {
            [DispId(2007)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(2007)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }
}
