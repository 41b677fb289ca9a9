// Stands in for Office's PowerPoint COM automation (there is no COM off Windows): opens a .pptx,
// reads its slides and media shapes, and keeps a slide show's position and state. No window.
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateToggle = -3, msoTriStateMixed = -2 }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideShowState { ppSlideShowRunning = 1, ppSlideShowPaused = 2, ppSlideShowBlackScreen = 3, ppSlideShowWhiteScreen = 4, ppSlideShowDone = 5 }

    public enum PpMediaType { ppMediaTypeMixed = -2, ppMediaTypeOther = 1, ppMediaTypeSound = 2, ppMediaTypeMovie = 3 }

    public class Application
    {
        public Application()
        {
            Presentations = new Presentations(this);
        }

        public Presentations Presentations { get; }
        public SlideShowWindows SlideShowWindows { get; } = new SlideShowWindows();
    }

    public class Presentations
    {
        private readonly Application app;

        internal Presentations(Application app)
        {
            this.app = app;
        }

        /// <summary>
        /// The ReadOnly, Untitled and WithWindow arguments are ignored and only .pptx zip files
        /// open; a file with no slides throws here, whereas PowerPoint opens an empty presentation.
        /// </summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            var pres = new Presentation(app);
            try
            {
                using (var zip = ZipFile.OpenRead(FileName))
                {
                    var entries = zip.Entries.Select(e => new { e, m = Regex.Match(e.FullName, @"^ppt/slides/slide(\d+)\.xml$") })
                        .Where(x => x.m.Success).OrderBy(x => int.Parse(x.m.Groups[1].Value));
                    foreach (var x in entries)
                    {
                        var doc = new XmlDocument();
                        using (var s = x.e.Open())
                            doc.Load(s);
                        pres.Slides.list.Add(new Slide(doc));
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new COMException("PowerPoint could not open " + FileName + ": " + ex.Message);
            }
            if (pres.Slides.Count == 0)
                throw new COMException("PowerPoint could not open " + FileName + ": it holds no slides.");
            return pres;
        }
    }

    public class Presentation
    {
        internal readonly Application app;

        internal Presentation(Application app)
        {
            this.app = app;
            SlideShowSettings = new SlideShowSettings(this);
        }

        public SlideShowSettings SlideShowSettings { get; }
        public SlideShowWindow SlideShowWindow { get; internal set; }
        public Slides Slides { get; } = new Slides();

        /// <summary>
        /// Saves nothing, unlike PowerPoint, which writes the presentation back to its file.
        /// </summary>
        public void Save()
        {
        }

        /// <summary>
        /// Ends only the slide show and keeps the slides usable, whereas PowerPoint's Close closes
        /// the whole presentation.
        /// </summary>
        public void Close()
        {
            if (SlideShowWindow != null)
            {
                SlideShowWindow.View.State = PpSlideShowState.ppSlideShowDone;
                app.SlideShowWindows.list.Remove(SlideShowWindow);
                SlideShowWindow = null;
            }
        }
    }

    public class SlideShowSettings
    {
        private readonly Presentation pres;

        internal SlideShowSettings(Presentation pres)
        {
            this.pres = pres;
        }

        public MsoTriState ShowPresenterView { get; set; }

        public SlideShowWindow Run()
        {
            pres.Close();
            pres.SlideShowWindow = new SlideShowWindow(new SlideShowView(pres.app, pres.Slides.Count));
            pres.app.SlideShowWindows.list.Add(pres.SlideShowWindow);
            return pres.SlideShowWindow;
        }
    }

    public class SlideShowWindows
    {
        internal readonly List<SlideShowWindow> list = new List<SlideShowWindow>();

        public SlideShowWindow this[int index] => list[index - 1];
    }

    public class SlideShowWindow
    {
        internal SlideShowWindow(SlideShowView view)
        {
            View = view;
        }

        public SlideShowView View { get; }

        /// <summary>
        /// Does nothing here; PowerPoint brings the show window to the front.
        /// </summary>
        public void Activate()
        {
        }
    }

    public class SlideShowView
    {
        private readonly int count;

        internal SlideShowView(Application app, int count)
        {
            Application = app;
            this.count = count;
        }

        public Application Application { get; }
        public PpSlideShowState State { get; set; } = PpSlideShowState.ppSlideShowRunning;
        public int CurrentShowPosition { get; private set; } = 1;

        public void Next()
        {
            if (CurrentShowPosition < count)
                GotoSlide(CurrentShowPosition + 1);
            else
                State = PpSlideShowState.ppSlideShowDone;
        }

        public void Previous()
        {
            GotoSlide(State == PpSlideShowState.ppSlideShowDone ? CurrentShowPosition : System.Math.Max(1, CurrentShowPosition - 1));
        }

        public void GotoSlide(int index, MsoTriState ResetSlide = MsoTriState.msoTrue)
        {
            if (index < 1 || index > count)
                throw new COMException("Slide index " + index + " is out of range.");
            CurrentShowPosition = index;
            State = PpSlideShowState.ppSlideShowRunning;
        }
    }

    public class Slides : IEnumerable<Slide>
    {
        internal readonly List<Slide> list = new List<Slide>();

        public int Count => list.Count;
        public IEnumerator<Slide> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class Slide
    {
        internal Slide(XmlDocument doc)
        {
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            ns.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Only picture and plain shapes are collected, so tables, charts and other graphic
            // frames that PowerPoint counts as shapes are left out.
            foreach (XmlElement e in doc.SelectNodes("//p:pic | //p:sp", ns))
                Shapes.list.Add(new Shape { mediaType = e.SelectSingleNode(".//a:videoFile", ns) != null ? PpMediaType.ppMediaTypeMovie
                    : e.SelectSingleNode(".//a:audioFile", ns) != null ? PpMediaType.ppMediaTypeSound : (PpMediaType?)null });
        }

        public Shapes Shapes { get; } = new Shapes();
    }

    public class Shapes : IEnumerable<Shape>
    {
        internal readonly List<Shape> list = new List<Shape>();

        public IEnumerator<Shape> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class Shape
    {
        internal PpMediaType? mediaType;

        public PpMediaType MediaType => mediaType ?? throw new COMException("This member can only be accessed for a media object.");
        public AnimationSettings AnimationSettings { get; } = new AnimationSettings();
        /// <summary>
        /// Returns the media type rather than the MediaFormat object PowerPoint gives.
        /// </summary>
        public object MediaFormat => MediaType;
    }

    public class AnimationSettings
    {
        public PlaySettings PlaySettings { get; } = new PlaySettings();
    }

    public class PlaySettings
    {
        public MsoTriState RewindMovie { get; set; }
        public MsoTriState PlayOnEntry { get; set; }
    }
}
