/*
 * Shows a borderless, maximised window that displays one song's chord sheet at a time in a
 * WebView2 browser, with a top bar of controls and a floating panel of song buttons. The
 * constructor stores the song dictionary and starts browser setup without waiting for it; once the
 * browser reports ready, the first song's page is built and loaded, and every finished navigation
 * shows and maximises the form. The field augmentedTitle marks the current song, and the song
 * list, previous/next and delete buttons all read or change it. Scrolling works by running script
 * in the loaded page, optionally after a per-second countdown held in scrollDelay and shown in the
 * delay combo box.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using SimpleLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;

namespace TorlaNex
{
    public partial class PerformForm : Form
    {
        /// <summary>
        /// Set once the WebView2 core has finished initialising; it is never reset.
        /// </summary>
        internal bool browserInitialised { get; private set; }

        #region Constructor, loads, etc
        /// <summary>
        /// Seconds left before auto-scroll starts; each delay tick lowers it by one, and each reset
        /// reloads it from the saved setting.
        /// </summary>
        int scrollDelay = 0;
        string htmlText;

        /// <summary>
        /// Identifies the current song; it is compared with Song.AugmentedTitle and used as the
        /// dictionary key when deleting.
        /// </summary>
        string augmentedTitle;

        /// <summary>
        /// The constructor replaces this empty dictionary with the caller's, so both share one
        /// instance and deletions here show up in the caller's dictionary.
        /// </summary>
        Dictionary<string, Song> performanceSongs = new Dictionary<string, Song>();

        /// <summary>
        /// Fires on a thread-pool thread, because no SynchronizingObject is set, so its handler
        /// must marshal UI work.
        /// </summary>
        System.Timers.Timer panelFadeTimer;

        internal PerformForm(Dictionary<string, Song> songs)
        {
            performanceSongs = songs;

            try
            {
                InitializeComponent();

                InitializeBrowser();

                panelFadeTimer = new System.Timers.Timer(5000); // fade after 5s
                panelFadeTimer.Elapsed += PanelFadeTimer_Elapsed;

                cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
                scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
            }
            catch (Exception e)
            {
                // Errors from setup are logged rather than thrown, so the form can still exist
                // even if part of setup failed.
                SimpleLog.Error(e.Message, true);
            }
        }

        private void PanelFadeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopped first so the 5 s timer acts as a one-shot; BtnSong_Click and the
            // previous/next handlers restart it.
            panelFadeTimer.Stop();
            this.InvokeOnUiThreadIfRequired(() =>
            {
                foreach (var control in panSongsList.Controls)
                {
                    if (control.GetType() == typeof(Button))
                    {
                        Button btn = (Button)control;
                        // Shrinks each song button to 15% of the form width, for example 1200 px
                        // gives 180 px; BtnSong_Click restores 30% and size 12.
                        btn.Width = 15 * this.Width / 100;
                        btn.Font = new Font(btn.Font.FontFamily, 9);
                    }
                }
            }
            );
        }

        /// <summary>
        /// async void, so the constructor continues before the environment exists; completion is
        /// reported by the CoreWebView2InitializationCompleted event.
        /// </summary>
        private async void InitializeBrowser()
        {
            // keep data in local temp
            string userDataFolder = Path.Combine(Path.GetTempPath(), Assembly.GetExecutingAssembly().GetName().Name);
            // Uses a per-application folder under the temp path as browser user data.
            var env = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
            await webView21.EnsureCoreWebView2Async(env);
        }

        private void PopulateSongsPanel()
        {
            // Row index of the next button; it sets the vertical position and flags the first
            // song.
            int count = 0;
            foreach (Control old in panSongsList.Controls.Cast<Control>().ToList())
            {
                // Both the old fonts and the old buttons are disposed, because each button is
                // given a newly created Font.
                old.Font.Dispose();
                old.Dispose();
            }
            panSongsList.Controls.Clear();
            Button btn;
            // Row height is 5% of the form height, for example 800 px gives 40, so button n sits
            // at y = 6 + 40n.
            int heightbt = 5 * this.Height / 100;

            foreach (Song song in performanceSongs.Values)
            {
                // The first song in enumeration order becomes the current one only when the
                // current one is not in the list, at the start or after a removal.
                if (count == 0 && !performanceSongs.Values.Any(s => s.AugmentedTitle == augmentedTitle))
                    augmentedTitle = song.AugmentedTitle;

                btn = new Button();
                btn.Text = song.Title;
                btn.Size = new Size(30 * this.Width / 100, heightbt);
                btn.Font = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                btn.Location = new Point(3, 6 + (count * heightbt));
                btn.Click += BtnSong_Click;
                panSongsList.Controls.Add(btn);
                count++;
            }
        }


        /// <summary>
        /// Makes the clicked song current and loads its page, then highlights that button and
        /// resets any running scroll countdown.
        /// </summary>
        private void BtnSong_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            string title = btn.Text;

            // A button tagged Hide only hides the panel and loads nothing.
            if (btn.Tag != null && btn.Tag.ToString() == "Hide")
            {
                panSongsList.Hide();
            }
            else
            {
                foreach (var control in panSongsList.Controls)
                {
                    if (control.GetType() == typeof(Button))
                    {
                        Button btn2 = (Button)control;
                        btn2.Width = 30 * this.Width / 100;
                        btn2.Font = new Font(btn2.Font.FontFamily, 12);
                        btn2.ForeColor = Color.Black;
                        btn2.BackColor = Color.AliceBlue;
                    }
                }
                btn.ForeColor = Color.White;
                btn.BackColor = Color.Blue;

                foreach (Song song in performanceSongs.Values)
                {
                    // Matches by Title, not AugmentedTitle, so when two songs share a title the
                    // first in enumeration order is loaded.
                    if (song.Title.Equals(title))
                    {
                        augmentedTitle = song.AugmentedTitle;
                        htmlText = song.ChordsData;
                        // Every "200%" in the stored page is replaced by the font-size setting,
                        // for example "150%", before scrolling support is added.
                        htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
                        htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
                        webView21.NavigateToString(htmlText);
                        // Previous and next are shown only when the song is not at the start or
                        // end of the dictionary order.
                        btPreviousSong.Visible = song != performanceSongs.Values.First();
                        btNextSong.Visible = song != performanceSongs.Values.Last();
                        break;
                    }
                }

                btScrollDown.BackColor = Color.White;
                tmScrollDelay.Stop();
                cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
                cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
                cbScrollDelay.Enabled = true;
                scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;

                panelFadeTimer.Stop();
                // Stop then Start restarts the full 5 s countdown before the list buttons shrink.
                panelFadeTimer.Start();
            }
        }
        #endregion

        #region Browser

        private void webView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            SimpleLog.Info("PerformForm initialised", true);

            browserInitialised = true;

            try
            {
                // Maps the virtual host appassets.example to the working directory, so pages can
                // load local files by that host name.
                webView21.CoreWebView2.SetVirtualHostNameToFolderMapping("appassets.example", Directory.GetCurrentDirectory(), CoreWebView2HostResourceAccessKind.DenyCors);
                CreateHtml();
                // An empty dictionary makes CreateHtml throw in ElementAt(0); the catch only logs
                // it and nothing is loaded.
                webView21.NavigateToString(htmlText);
            }
            catch (Exception ex)
            {
                SimpleLog.Info(ex.Message, true);
            }
        }

        private void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            SimpleLog.Info("PerformForm navigation completed.", true);

            // Runs after every navigation, not just the first, so each song change shows and
            // maximises the form again.
            Show();
            WindowState = FormWindowState.Maximized;
        }

        private void CreateHtml()
        {
            // A null dictionary leaves htmlText unset, and NavigateToString is then called with
            // null.
            if (performanceSongs == null)
                return;

            htmlText = performanceSongs.Values.ElementAt(0).ChordsData;
            htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
            htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
        }

        /// <summary>
        /// These four call click() on page elements with ids up, down, stop and top, so the loaded
        /// page must contain them or the script fails inside the page.
        /// </summary>
        internal void ScrollUp()
        {
            webView21.ExecuteScriptAsync("document.getElementById('up').click()");
        }
        internal void ScrollDown()
        {
            webView21.ExecuteScriptAsync("document.getElementById('down').click()");
        }
        internal void ScrollStop()
        {
            webView21.ExecuteScriptAsync("document.getElementById('stop').click()");
        }
        internal void ScrollTop()
        {
            webView21.ExecuteScriptAsync("document.getElementById('top').click()");
        }
        #endregion

        #region Button handlers

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PerformForm_Shown(object sender, EventArgs e)
        {
            panSongsList.Location = new Point(this.Right - panSongsList.Width - 50, this.Bottom - panSongsList.Height - 40);
            btClose.Left = this.Right - btClose.Width - 5;
        }

        private void btMenu_Click(object sender, EventArgs e)
        {
            // Toggles the panel and keeps the button text matched to the panel's new state.
            panSongsList.Visible = !panSongsList.Visible;
            if (panSongsList.Visible)
                btMenu.Text = "Hide song list";
            else
                btMenu.Text = "Show song list";
        }

        private void btScrollTop_Click(object sender, EventArgs e)
        {
            // Cancels any pending countdown and restores the combo box before jumping to the top.
            btScrollDown.BackColor = Color.White;
            tmScrollDelay.Stop();
            cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
            cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScrollDelay.Enabled = true;
            scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
            ScrollTop();
        }

        private void btScrollDown_Click(object sender, EventArgs e)
        {
            btScrollDown.BackColor = Color.LightBlue;
            tmScrollDelay.Stop();
            // Any scroll already in progress is stopped before the new countdown begins.
            ScrollStop();

            cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
            scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
            // DropDown style lets the combo show countdown values such as 7 that are not list
            // items; it is disabled so it cannot be edited meanwhile.
            cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDown;
            cbScrollDelay.Enabled = false;

            tmScrollDelay.Start();
            panSongsList.Visible = false;
            btMenu.Text = "Show song list";
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Remove current song from list?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // If no key equals augmentedTitle, nothing is removed; otherwise
                // PopulateSongsPanel picks the first remaining song as current, but the page on
                // screen is not reloaded.
                performanceSongs.Remove(augmentedTitle);
                PopulateSongsPanel();
            }
        }
        #endregion

        #region Artefacts

        /// <summary>
        /// Also runs on Shown; it rebuilds the song buttons for the new size and lays out the top
        /// bar from the right edge: close, then delete 30 px left of it, then the clock 5 px
        /// further left.
        /// </summary>
        private void PerformForm_Resize(object sender, EventArgs e)
        {
            PopulateSongsPanel();
            panSongsList.Location = new Point(this.Right - panSongsList.Width - 30, this.Bottom - panSongsList.Height - 80);
            btClose.Left = this.Right - btClose.Width - 5;
            btDelete.Left = btClose.Left - btDelete.Width - 30;
            lbRTC.Left = btDelete.Left - lbRTC.Width - 5;
            // The top panel's height is set to end just below the close button.
            splitContainer1.SplitterDistance = btClose.Bottom + 1;

            btPreviousSong.Left = btMenu.Right + 15;
            btPreviousSong.Top = btMenu.Top;
            btPreviousSong.Height = btMenu.Height;

            btNextSong.Left = btPreviousSong.Right + 15;
            btNextSong.Top = btMenu.Top;
            btNextSong.Height = btMenu.Height;
        }

        private void cbScrollDelay_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tmScrollDelay_Tick(object sender, EventArgs e)
        {
            // With a setting of 10, the combo shows 9 down to 0 and scrolling starts on the tenth
            // tick, about 10 s later; a setting of 0 still waits one tick.
            scrollDelay--;
            cbScrollDelay.Text = scrollDelay.ToString();
            if (scrollDelay <= 0)
            {
                btScrollDown.BackColor = Color.White;
                tmScrollDelay.Stop();
                cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
                cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
                cbScrollDelay.Enabled = true;
                ScrollDown();
            }
        }

        private void cbScrollDelay_DropDownClosed(object sender, EventArgs e)
        {
            // Convert.ToInt32 returns 0 for a null SelectedItem; the saved value only reaches
            // scrollDelay at the next reset.
            Properties.Settings.Default.ScrollDelayChordsheet = Convert.ToInt32(cbScrollDelay.SelectedItem);
            Properties.Settings.Default.Save();
        }

        private void timerRTC_Tick(object sender, EventArgs e)
        {
            // Shows local time in the current culture's short time format, updated every second.
            lbRTC.Text = DateTime.Now.ToShortTimeString();
        }

        private void btPreviousSong_Click(object sender, EventArgs e)
        {
            // Starts at index 1 because the first song has no predecessor; if the current song is
            // first or missing, nothing loads, but the scroll state below is still reset.
            for (int i = 1; i < performanceSongs.Count(); i++)
            {
                Song song = performanceSongs.Values.ElementAt(i);
                if (augmentedTitle == song.AugmentedTitle)
                {
                    song = performanceSongs.Values.ElementAt(i - 1);
                    augmentedTitle = song.AugmentedTitle;
                    htmlText = song.ChordsData;
                    htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
                    htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
                    webView21.NavigateToString(htmlText);
                    // Example: with 4 songs and the current one at index 1, index 0 is loaded and
                    // previous is hidden.
                    if (i == 1) btPreviousSong.Visible = false;
                    btNextSong.Visible = true;
                    break;
                }
            }

            btScrollDown.BackColor = Color.White;
            tmScrollDelay.Stop();
            cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
            cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScrollDelay.Enabled = true;
            scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;

            panelFadeTimer.Stop();
            panelFadeTimer.Start();
        }

        private void btNextSong_Click(object sender, EventArgs e)
        {
            // Stops before the last index, which has no successor; with 4 songs and the current
            // one at index 2, index 3 loads and i == 2 hides next.
            for (int i = 0; i < performanceSongs.Count() - 1; i++)
            {
                Song song = performanceSongs.Values.ElementAt(i);
                if (augmentedTitle == song.AugmentedTitle)
                {
                    song = performanceSongs.Values.ElementAt(i + 1);
                    augmentedTitle = song.AugmentedTitle;
                    htmlText = song.ChordsData;
                    htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
                    htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
                    webView21.NavigateToString(htmlText);
                    if (i == performanceSongs.Count - 2) btNextSong.Visible = false;
                    btPreviousSong.Visible = true;
                    break;
                }
            }

            btScrollDown.BackColor = Color.White;
            tmScrollDelay.Stop();
            cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
            cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScrollDelay.Enabled = true;
            scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;

            panelFadeTimer.Stop();
            panelFadeTimer.Start();
        }
        #endregion
    }
}
