/*
 * Declares the PowerPoint Presentation members the add-in uses: its slide collection, and a video
 * export whose progress is read back through CreateVideoStatus.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport]
    [Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    public interface Presentation
    {
        [DispId(2011)]
        Slides Slides
        {
            [DispId(2011)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Starts the export and returns at once; CreateVideoStatus tells when the file is done.
        /// </summary>
        [DispId(2100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateVideo([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool UseTimingsAndNarrations = true, [In] int DefaultSlideDuration = 5, [In] int VertResolution = 720, [In] int FramesPerSecond = 30, [In] int Quality = 85);

        /// <summary>
        /// Reading this after CreateVideo shows whether the export is still queued or running,
        /// done, or failed, since CreateVideo itself does not wait.
        /// </summary>
        [DispId(2101)]
        PpMediaTaskStatus CreateVideoStatus
        {
            [DispId(2101)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }
}
