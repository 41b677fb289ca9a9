namespace TorlaNex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using NAudio.Wave;
    using System.Media;
    using System.Runtime.InteropServices;
    using SimpleLogger;

    /// <summary>
    /// Borderless form whose WebBrowser fills the client area. It shows HTML either on the
    /// projection screen or laid over a preview browser.
    /// </summary>
    public class Screen2 : Form
    {

        /// <summary>
        /// Win32 call that returns true when WinINet reports a connection. The reserved argument
        /// must be 0.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int description, int reservedValue);

        private IContainer components = null;

        public Screen2(Song song)
        {

            InitializeComponent();


        }



        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {

                components.Dispose();
            }
            base.Dispose(disposing);

        }

        internal double FontSize { get; set; }
        internal bool OnProjectionScreen { get; set; }
        internal bool IsHidden { get; set; }
        internal HtmlDocument Document
        {
            get
            {
                return songBrowser.Document;

            }
        }

        /// <summary>
        /// SongBody, SongDoc and DocumentText all read and write the same songBrowser.DocumentText,
        /// so setting any one replaces the page for all three.
        /// </summary>
        internal String SongBody
        {
            get
            {
                return songBrowser.DocumentText;
            }
            set
            {
                songBrowser.DocumentText = value;

            }


        }

        internal String SongDoc
        {
            get
            {
                return songBrowser.DocumentText;
            }
            set
            {
                songBrowser.DocumentText = value;


            }
        }




        internal System.Windows.Forms.WebBrowser songBrowser;


        internal System.Uri Url
        {
            get
            {
                return songBrowser.Url;

            }
            set
            {
                songBrowser.Url = value;
            }
        }

        internal String DocumentText
        {
            get
            {
                return songBrowser.DocumentText;

            }

            set
            {
                songBrowser.DocumentText = value;
            }
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Screen2));
            this.songBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // songBrowser
            // 
            this.songBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.songBrowser.Location = new System.Drawing.Point(0, 0);
            this.songBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.songBrowser.Name = "songBrowser";
            this.songBrowser.Size = new System.Drawing.Size(282, 253);
            this.songBrowser.TabIndex = 0;
            // 
            // Screen2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(35F, 69F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(282, 253);
            this.Controls.Add(this.songBrowser);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Screen2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TorlaNex Screen 2";
            this.Load += new System.EventHandler(this.onScreen2Load);
            this.ResumeLayout(false);

        }

        private void songBrowser_Resized(object sender, EventArgs e)
        {


        }

        private void songBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void onScreen2Load(object sender, EventArgs e)
        {

        }






        /// <summary>
        /// Uses the full screen Bounds, which include the taskbar area. The show methods use
        /// WorkingArea, which excludes it.
        /// </summary>
        private void setFormLocation(Form form, Screen screen)
        {
            Rectangle bounds = screen.Bounds;
            form.SetBounds(
             bounds.X,
             bounds.Y,
             bounds.Width,
             bounds.Height);
        }



        private void showOnScreen(int screenNumber)
        {
            if (Helper.ProjectionScreen != null)
            {
                WindowState = FormWindowState.Maximized;
                Location = Helper.ProjectionScreen.WorkingArea.Location;

                FormBorderStyle = FormBorderStyle.None;

            }
        }

        internal void ShowOnPreviewScreen(WebBrowser previewBrowser)
        {
            // The overlay is shown only when the current Url starts with "https". Otherwise
            // nothing changes, including OnProjectionScreen.
            if (Url.ToString().StartsWith("https"))
            {
                // PointToScreen turns the preview's client origin into screen coordinates, so this
                // form sits exactly over the preview. TopMost keeps it above the window that owns
                // the preview.
                this.Location = previewBrowser.PointToScreen(Point.Empty);
                this.Size = previewBrowser.Size;
                this.TopMost = true;
                this.Show();
                OnProjectionScreen = false;


            }

        }





        internal void ShowOnProjectionScreen()
        {
            if (Helper.ProjectionScreen != null)
            {


                this.Location = Helper.ProjectionScreen.WorkingArea.Location;
                this.Size = Helper.ProjectionScreen.WorkingArea.Size;
                // TopMost is cleared on the projection screen. BringToFront after Show raises the
                // form once without pinning it above other windows.
                this.TopMost = false;
                base.Show();

                this.BringToFront();

                OnProjectionScreen = true;



            }

        }



        public void ShowMessage(string message)
        {


            // 95% of the form height becomes both the line-height and the height, which centres
            // one line vertically. For example, Height 1081 gives "1026.95px". InvariantCulture
            // keeps the decimal point a "." in every locale.
            double messageHeight = this.Height * 0.95;

            String messageHeightStr = messageHeight.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px";

            String fontSizeStringValue = "1";

            String html = @"<!DOCTYPE html><html>
<head>
<style type = ""text/css""> 
 " + @" body { background-color: black; } 
";

            html += @" .element { line-height: " + messageHeightStr + @"; height: " + messageHeightStr + @"; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: -1px -1px 0 #000, 1px -1px 0 #000, -1px 1px 0 #000,	1px 1px 0 #000; } 
";

            // An inline-block paragraph with vertical-align middle is centred inside the tall line
            // box. line-height 1.2 restores normal spacing when the text wraps.
            html += @" .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: " + fontSizeStringValue + @"em; margin-top: 0; margin-bottom: 0;} 
 ";

            html += @"</style>
 </head>
 <body>
";

            html += "<div class=\"element\" >";






            html += "<p>" + message + "</p></div>";


            html += "\r\n";
            html += "</body></html>\r\n";


            DocumentText = html;

            this.Show();


        }

        internal bool IsInternetAvailable()
        {
            int desc;
            return InternetGetConnectedState(out desc, 0);
        }

    }
}
