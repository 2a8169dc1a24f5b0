// Stand-in for PowerPoint's objects that the add-in reads: plain objects, readable from any thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
    public class HostApplication : Microsoft.Office.Interop.PowerPoint.Application
    {
        public HostApplication(string caption, string[] slideEntries)
        {
            Presentation = new HostPresentation(slideEntries);
            Window = new HostWindow(caption);
        }

        public HostPresentation Presentation { get; }
        public HostWindow Window { get; }
        public Presentation ActivePresentation => Presentation;
        public DocumentWindow ActiveWindow => Window;
        /// <summary>
        /// A fixed value here, whereas PowerPoint reports the version of the copy that is running.
        /// </summary>
        public string Version => "16.0";
    }

    public class HostPresentation : Presentation
    {
        private volatile int videoStatus = (int)PpMediaTaskStatus.ppMediaTaskStatusNone;

        /// <param name="slideEntries">each slide's advance time in seconds, with h for a hidden slide</param>
        public HostPresentation(string[] slideEntries)
        {
            AllSlides = new SlideList(slideEntries.Select((entry, i) => new HostSlide(i + 1,
                float.Parse(entry.TrimEnd('h'), CultureInfo.InvariantCulture), entry.EndsWith("h"))));
        }

        public SlideList AllSlides { get; }
        public Slides Slides => AllSlides;
        public PpMediaTaskStatus CreateVideoStatus => (PpMediaTaskStatus)videoStatus;

        /// <summary>
        /// Writes a placeholder file at FileName on a background thread; the status reads InProgress until then,
        /// and Failed when the file can't be written.
        /// </summary>
        public void CreateVideo(string FileName, bool UseTimingsAndNarrations = true, int DefaultSlideDuration = 5, int VertResolution = 720, int FramesPerSecond = 30, int Quality = 85)
        {
            // The timing, default duration, frame rate and quality arguments have no effect here,
            // while PowerPoint renders the video with them.
            videoStatus = (int)PpMediaTaskStatus.ppMediaTaskStatusInProgress;
            new Thread(() =>
            {
                Thread.Sleep(500);
                try
                {
                    using (FileStream stream = new FileStream(FileName, FileMode.Create))
                    {
                        byte[] content = System.Text.Encoding.ASCII.GetBytes("placeholder video of " + AllSlides.Count + " slides, " + VertResolution + "p");
                        stream.Write(content, 0, content.Length);
                    }
                    videoStatus = (int)PpMediaTaskStatus.ppMediaTaskStatusDone;
                }
                catch (Exception)
                {
                    videoStatus = (int)PpMediaTaskStatus.ppMediaTaskStatusFailed;
                }
            }) { IsBackground = true }.Start();
        }
    }

    public class HostSlide : Slide, SlideShowTransition
    {
        public HostSlide(int slideIndex, float advanceTime, bool hidden)
        {
            SlideIndex = slideIndex;
            AdvanceTime = advanceTime;
            AdvanceOnTime = advanceTime > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            Hidden = hidden ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }

        public int SlideIndex { get; }
        public SlideShowTransition SlideShowTransition => this;
        public MsoTriState AdvanceOnTime { get; set; }
        public float AdvanceTime { get; set; }
        public MsoTriState Hidden { get; set; }

        /// <summary>
        /// Writes a plain PNG, the slide's number on a blank page, through a FileStream.
        /// </summary>
        public void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0)
        {
            // FilterName is ignored here, while PowerPoint picks the image format from it.
            using (Bitmap bitmap = new Bitmap(ScaleWidth > 0 ? ScaleWidth : 960, ScaleHeight > 0 ? ScaleHeight : 540))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 72))
            using (FileStream stream = new FileStream(FileName, FileMode.Create))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(SlideIndex.ToString(), font, Brushes.Black, 40, 40);
                bitmap.Save(stream, ImageFormat.Png);
            }
        }

        public override string ToString()
        {
            return SlideIndex + (Hidden == MsoTriState.msoTrue ? " (非表示)" : "") + (AdvanceOnTime == MsoTriState.msoTrue ? " " + AdvanceTime + "秒" : "");
        }
    }

    public class SlideList : Slides, SlideRange
    {
        private readonly List<Slide> slides;

        public SlideList(IEnumerable<Slide> slides)
        {
            this.slides = slides.ToList();
        }

        public int Count => slides.Count;
        /// <summary>
        /// Only a 1-based number works here. PowerPoint's Slides also accepts a slide's name, which
        /// here throws.
        /// </summary>
        public Slide this[object Index] => slides[Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => slides.GetEnumerator();
    }

    public class HostWindow : DocumentWindow, Selection
    {
        private SlideList selectedSlides = new SlideList(new Slide[0]);

        public HostWindow(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; }
        public Selection Selection => this;

        /// <summary>
        /// As in PowerPoint, reading the range throws when no slide is selected.
        /// </summary>
        public SlideRange SlideRange
        {
            get
            {
                if (selectedSlides.Count == 0)
                {
                    throw new COMException("No slide is selected.");
                }
                return selectedSlides;
            }
        }

        public void Select(IEnumerable<HostSlide> slides)
        {
            selectedSlides = new SlideList(slides);
        }
    }
}
