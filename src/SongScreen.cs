/*
 * Draws verse and footer text over an optional background picture in a borderless black window
 * that fills the projection screen, all in OnPaint. Callers set VerseText, FooterText and
 * SetBackgroundZoom, then call ShowOnProjectionScreen, whose Invalidate makes the window repaint
 * with those values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorlaNex
{
    /// <summary>
    /// A projection window drawn without a browser: a zoomed picture with the verse and footer text over it.
    /// </summary>
    internal class SongScreen : Form
    {
        Image background;
        internal string VerseText { get; set; } = "";
        internal string FooterText { get; set; } = "";

        public SongScreen(Form1 parent)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            // Double buffering keeps the full-window repaint from flickering.
            DoubleBuffered = true;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// A picture file, copied into memory so the file is not kept open; null or an unreadable file gives black.
        /// </summary>
        internal string SetBackgroundZoom
        {
            set
            {
                // The old picture is dropped first, so a null or unreadable path leaves no
                // background and OnPaint shows only black.
                if (background != null) background.Dispose();
                background = null;
                try
                {
                    // Copying into a new Bitmap lets the using block dispose the image loaded from
                    // the file, which releases the file.
                    using (Image image = Image.FromFile(value))
                        background = new Bitmap(image);
                }
                catch
                {
                }
            }
        }

        internal void ShowOnProjectionScreen()
        {
            if (Helper.ProjectionScreen != null)
            {
                Bounds = Helper.ProjectionScreen.Bounds;
                Show();
                Invalidate();
            }
        }

        internal void HideScreen()
        {
            Hide();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = ClientRectangle;
            if (background != null)
            {
                // Scales the picture to fit without cropping and centres it: a 1000x1000 picture
                // in a 1920x1080 area gets zoom min(1.92, 1.08) = 1.08 and is drawn 1080x1080 at x
                // 420, y 0.
                float zoom = Math.Min((float)area.Width / background.Width, (float)area.Height / background.Height);
                float width = background.Width * zoom, height = background.Height * zoom;
                e.Graphics.DrawImage(background, (area.Width - width) / 2, (area.Height - height) / 2, width, height);
            }
            // Font sizes are in pixels relative to the window height, so at 1080 the verse is
            // about 77 px and the footer about 39 px.
            using (Font verseFont = new Font("Arial", area.Height / 14f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (Font footerFont = new Font("Arial", area.Height / 28f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(VerseText, verseFont, Brushes.White, area, format);
                // The same rectangle and format are reused with bottom alignment, so the footer
                // sits at the bottom centre.
                format.LineAlignment = StringAlignment.Far;
                e.Graphics.DrawString(FooterText, footerFont, Brushes.White, area, format);
            }
        }
    }
}
