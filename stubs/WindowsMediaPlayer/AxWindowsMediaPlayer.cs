// Stands in for the Windows Media Player ActiveX control (no ActiveX off Windows).
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    /// <summary>
    /// Nothing is decoded or played in this stub. The position is a stopwatch scaled by the play
    /// state at 1, 5 or -5 seconds per second, pictures are drawn, and other media show only their
    /// name, state and time; the real control plays the file.
    /// </summary>
    public class AxWindowsMediaPlayer : Control, ISupportInitialize, IWMPSettings, IWMPControls, IWMPMedia
    {
        static readonly string[] pictureTypes = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
        string url = "";
        bool isPicture;
        Image picture;
        double length;
        double basePosition;
        readonly Stopwatch clock = new Stopwatch();
        readonly Timer timer = new Timer { Interval = 250 };
        WMPPlayState state = WMPPlayState.wmppsUndefined;

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public AxWindowsMediaPlayer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.Black;
            timer.Tick += (s, e) => { Position(); Invalidate(); };
            clock.Start();
        }

        public string URL
        {
            get { return url; }
            // This setter goes straight to Ready and, with autoStart, to Playing before it
            // returns, and an unreadable file just counts as having no duration. The real control
            // loads asynchronously and passes through states such as Transitioning and Buffering.
            set
            {
                url = value ?? "";
                picture?.Dispose();
                picture = null;
                length = 0;
                string ext = Path.GetExtension(url).ToLowerInvariant();
                isPicture = pictureTypes.Contains(ext);
                try
                {
                    if (isPicture) picture = Image.FromStream(new MemoryStream(File.ReadAllBytes(url)));
                    else if (ext == ".mp4" || ext == ".m4a" || ext == ".mov") length = Mp4Duration(url);
                }
                catch (Exception)
                {
                }
                SetState(url == "" ? WMPPlayState.wmppsUndefined : WMPPlayState.wmppsReady);
                if (url != "" && settings.autoStart) Ctlcontrols.play();
            }
        }

        public IWMPSettings settings { get { return this; } }
        public IWMPControls Ctlcontrols { get { return this; } }
        public IWMPMedia currentMedia { get { return this; } }
        public WMPPlayState playState { get { Position(); return state; } }
        public string uiMode { get; set; } = "full";
        public bool fullScreen { get; set; }
        public AxHost.State OcxState { get; set; }

        bool IWMPSettings.autoStart { get; set; } = true;
        bool IWMPSettings.mute { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        bool Scanning { get { return state == WMPPlayState.wmppsScanForward || state == WMPPlayState.wmppsScanReverse; } }

        bool IWMPControls.this[string action]
        {
            get
            {
                if (url == "") return false;
                switch (action)
                {
                    case "play": return state != WMPPlayState.wmppsPlaying;
                    case "pause": return state == WMPPlayState.wmppsPlaying || Scanning;
                    case "stop": return state != WMPPlayState.wmppsStopped;
                    case "fastForward":
                    case "fastReverse": return !isPicture && (state == WMPPlayState.wmppsPlaying || state == WMPPlayState.wmppsPaused || Scanning);
                    case "currentPosition": return true;
                }
                return false;
            }
        }

        void IWMPControls.play()
        {
            if (!Ctlcontrols["play"]) return;
            if (state == WMPPlayState.wmppsMediaEnded) basePosition = 0;
            SetState(WMPPlayState.wmppsPlaying);
        }

        void IWMPControls.pause()
        {
            if (Ctlcontrols["pause"]) SetState(WMPPlayState.wmppsPaused);
        }

        void IWMPControls.stop()
        {
            if (Ctlcontrols["stop"]) SetState(WMPPlayState.wmppsStopped);
        }

        void IWMPControls.fastForward()
        {
            if (Ctlcontrols["fastForward"]) SetState(WMPPlayState.wmppsScanForward);
        }

        void IWMPControls.fastReverse()
        {
            if (Ctlcontrols["fastReverse"]) SetState(WMPPlayState.wmppsScanReverse);
        }

        double IWMPControls.currentPosition
        {
            get { return Position(); }
            set
            {
                if (url == "") return;
                basePosition = Clamp(value);
                clock.Restart();
                Invalidate();
            }
        }

        string IWMPControls.currentPositionString { get { return Time(Position()); } }
        double IWMPMedia.duration { get { return length; } }
        string IWMPMedia.durationString { get { return Time(length); } }

        static string Time(double seconds)
        {
            return $"{(int)seconds / 60:00}:{(int)seconds % 60:00}";
        }

        static int Rate(WMPPlayState s)
        {
            return s == WMPPlayState.wmppsPlaying ? 1 : s == WMPPlayState.wmppsScanForward ? 5 : s == WMPPlayState.wmppsScanReverse ? -5 : 0;
        }

        double Raw { get { return basePosition + clock.Elapsed.TotalSeconds * Rate(state); } }

        double Clamp(double p)
        {
            return Math.Max(0, length > 0 ? Math.Min(p, length) : p);
        }

        double Position()
        {
            double p = Raw;
            if (length > 0 && p >= length && Rate(state) > 0) SetState(WMPPlayState.wmppsMediaEnded);
            else if (p <= 0 && Rate(state) < 0) SetState(WMPPlayState.wmppsPlaying);
            return Clamp(p);
        }

        void SetState(WMPPlayState s)
        {
            bool atStart = s == WMPPlayState.wmppsStopped || s == WMPPlayState.wmppsReady || s == WMPPlayState.wmppsUndefined;
            basePosition = atStart ? 0 : Clamp(Raw);
            clock.Restart();
            if (s == state) return;
            state = s;
            timer.Enabled = Rate(s) != 0;
            Invalidate();
            PlayStateChange?.Invoke(this, new _WMPOCXEvents_PlayStateChangeEvent((int)s));
        }

        /// <summary>
        /// Only MP4-family files get a duration here, taken from the mvhd box's time scale and unit
        /// count: a scale of 600 and 6000 units gives 10 seconds. Any other media reports 0, unlike
        /// the real control.
        /// </summary>
        static double Mp4Duration(string file)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                long end = r.BaseStream.Length;
                while (r.BaseStream.Position + 8 <= end)
                {
                    long start = r.BaseStream.Position;
                    long size = BigEndian(r, 4);
                    string type = Encoding.ASCII.GetString(r.ReadBytes(4));
                    if (size == 1) size = BigEndian(r, 8);
                    else if (size == 0) size = end - start;
                    if (type == "moov")
                    {
                        end = start + size;
                        continue;
                    }
                    if (type == "mvhd")
                    {
                        int version = r.ReadByte();
                        r.ReadBytes(version == 1 ? 19 : 11);
                        long scale = BigEndian(r, 4);
                        long units = BigEndian(r, version == 1 ? 8 : 4);
                        return scale > 0 ? (double)units / scale : 0;
                    }
                    r.BaseStream.Position = start + Math.Max(size, 8);
                }
            }
            return 0;
        }

        static long BigEndian(BinaryReader r, int count)
        {
            long v = 0;
            foreach (byte b in r.ReadBytes(count)) v = v << 8 | b;
            return v;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            if (url == "") return;
            if (picture != null && (state == WMPPlayState.wmppsPlaying || state == WMPPlayState.wmppsPaused))
            {
                float zoom = Math.Min((float)Width / picture.Width, (float)Height / picture.Height);
                float w = picture.Width * zoom, h = picture.Height * zoom;
                e.Graphics.DrawImage(picture, (Width - w) / 2, (Height - h) / 2, w, h);
                return;
            }
            string text = Path.GetFileName(url) + "\n" + state.ToString().Substring(5) + "\n" + Time(Position()) + " / " + Time(length);
            e.Graphics.DrawString(text, Font, Brushes.White, 10, 10);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
                picture?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
