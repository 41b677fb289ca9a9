/*
 * Drives the operator window's projection and song-list work: it builds the Bible projection page
 * as one HTML string, shows and hides the projection screens, and lays out the preview pane by
 * screen orientation and licence state. It also rewrites captured chord-sheet pages into a
 * standalone view and stores the result on matching songs. The meeting song list lives in g_songs
 * and songsCombo, and is saved to and loaded from a temporary LiteDB file. Every database method
 * checks and sets g_dbThreadRunning, so a call made while another is running is skipped, not
 * queued. LoadCurrentSongList only sets m_refreshMeetingSongs, and the 40 ms RefreshSongsTimer
 * later rebuilds the combo from g_songs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LiteDB;
using TorlaNex.Properties;
using TorlaNex;

namespace TorlaNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the whole page as a string, passes it through BibleSearch.AddScrolling, and hands
        /// it to BibleProjectionScreen together with the song's full background path.
        /// currentDisplayItem must be a valid index into g_song.ItemKeys, or the lookup throws.
        /// </summary>
        private void ShowBibleReferenceProjection()
        {
            double fontSize = m_fontSizeBibleProjection;

            // A PowerPoint process that is still running is asked to close its main window. Unlike
            // DestroyProjectionScreen, this keeps the process object rather than clearing it.
            if (powerPoint != null && !powerPoint.HasExited) powerPoint.CloseMainWindow();

            string html;

            // Head and CSS

            html = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";

            // Both operands are bool, so the single | gives the same result as ||. When either
            // fade flag is set, the body gets only a black background with no font or margins.
            if (noBackground | fadedToBlank)
            {
                html += " body { background-color: black; overflow: hidden; } \r\n";
            }
            else
            {
                html += " body { font-family: Arial, Helvetica, sans-serif; background-color: black; margin-left: 3%; margin-right: 3%; overflow: hidden; } \r\n";
            }

            // The lyric block is built only when not faded to background and not faded to blank.
            // Otherwise the page holds only the script after the closed style and head.
            if (!fadedToBackground && !fadedToBlank)
            {
                html += " html, body { width: 100%; height: 100%;\t} ";
                html += " html { display: table; } ";
                // The font size is formatted with the invariant culture so CSS always gets a dot
                // decimal: 2.5 becomes "2.5em", never "2,5em". The doubled braces write a literal
                // closing brace inside the interpolated string.
                html += " body { display: table-cell; vertical-align: middle; color: white;" +
                    $"\r\n\t\t\t\t\t font-size: {fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture)}em; text-shadow: -1px 1px 2px black, 0 0 2px black, 0 0 2px black; transition: opacity 1s; }} ";
                html += " h2 {  font-style: italic; font-size: 1.2em; } \r\n ";
                html += " h3, h4,ol,a { display: none; } \r\n ";
                html += " div {  font-weight: bold;  margin: 0.5%; } \r\n ";
                html += "</style>\r\n </head>\r\n <body>\r\n";

                // Background picture and transition added

                html += $"<img id=\"background\" style=\"width: 100vw; height: 100vh; object-fit: cover; position: fixed; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\" src=\"http://appassets.example/{Path.GetFileName(g_song.Background)}\" >";

                html += "<div class=\"mySlides\" style=\"transition: height 0s ease 0.5s; transition: opacity 0.5s\">";
                html += "<div id=\"main\" class=\"element\" >";
                // The key at position currentDisplayItem selects the item's lines in Items. Those
                // lines are joined with CRLF inside a single paragraph.
                string itemkey = g_song.ItemKeys[currentDisplayItem];
                html += "<p>" + string.Join("\r\n", g_song.Items[itemkey].ToArray()) + "</p></div>";
                html += "</div>";   // mySlides
                html += "\r\n";
            }
            else html += "</style>\r\n </head>\r\n <body>\r\n";

            // The verse combo's index is written into the page even in the faded branches. It is
            // -1 when no verse is selected.
            html += $"<script>\tvar myIndex = {versesCombo.SelectedIndex}; </script> ";

            html += "</body></html>\r\n";

            // Scrolling implemented, if any paging done by html.


            html = BibleSearch.AddScrolling(html, Settings.Default.InitialScrollBible);

            // The page reaching this call already has the scrolling from AddScrolling, which uses
            // the InitialScrollBible setting. g_showingBible is set only after the screen call
            // returns.
            BibleProjectionScreen.ShowOnProjectionScreen(html, g_song.Background);

            g_showingBible = true;
        }

        /// <summary>
        /// Toggles the controls pane. For example, with Width 1800: a splitter at 1800 or at 320
        /// moves to 800 (4/9 of the width), while a splitter at 800 is below 900 (half the width)
        /// and moves to 1800, hiding the pane.
        /// </summary>
        private void enablePreviewScreen_Click(object sender, EventArgs e)
        {
            if (g_landscapeMode)
            {
                int split = splitContainer2.SplitterDistance;
                if ((split >= (this.Width / 2)) || (split == 320)) splitContainer2.SplitterDistance = this.Width * 4 / 9;
                else splitContainer2.SplitterDistance = this.Width;
                previewBrowser.Visible = true;
                controlsPanel.Visible = true;
                // The book list is rebound from BibleSearch.bibleBooksArray on every opening, and
                // g_bibleBookChanged is cleared to match.
                bibleSearchCombo.DataSource = new BindingSource(BibleSearch.bibleBooksArray, null);
                g_bibleBookChanged = false;
                bibleSearchCombo.Enabled = true;
                if (songsCombo.Items.Count > 0) versesCombo.Focus();
                ShowMessageOnProjectionScreen("");
            }
            else
            {
                splitContainer2.SplitterDistance = this.Width;
                MessageBox.Show("Projection controls are disabled \r\nin portrait mode.");
            }
        }

        /// <summary>
        /// Tries mediaDisplay.ResumeScreen first. If it reports false, ShowProjectionScreenTimer is
        /// started with a 1000 ms interval instead.
        /// </summary>
        private void CreateProjectionScreen()
        {
            ShowMessageOnProjectionScreen("");
            if (mediaDisplay.ResumeScreen()) versesCombo.Focus();
            else
            {
                ShowProjectionScreenTimer.Interval = 1000;
                ShowProjectionScreenTimer.Start();
                if (songsCombo.Items.Count > 0) versesCombo.Focus();
            }
        }

        /// <summary>
        /// The fade buttons are hidden in both branches. When PauseScreen reports true, only the
        /// Bible screen is hidden and the control panels stay as they are. Otherwise every control
        /// panel and every screen is hidden, and any PowerPoint process is closed.
        /// </summary>
        private void DestroyProjectionScreen()
        {
            button_FadeToBackground.Visible = false;
            button_FadeToBlank.Visible = false;
            if (mediaDisplay.PauseScreen())
            {
                if (BibleProjectionScreen.OnProjectionScreen) BibleProjectionScreen.HideScreen();
            }
            else
            {
                // A live PowerPoint process is asked to close its window; either way the process
                // object is closed and cleared.
                if (powerPoint != null)
                {
                    if (!powerPoint.HasExited)
                    {
                        powerPoint.CloseMainWindow();
                    }
                    powerPoint.Close();
                    powerPoint = null;
                }
                bibleControls.Visible = false;
                mediaControls.Visible = false;
                songControls.Visible = false;
                slideshowControls.Visible = false;
                youTubeControls.Visible = false;
                powerPointControls.Visible = false;
                YouTubeScreensHide(false);
                if (BibleProjectionScreen.OnProjectionScreen) BibleProjectionScreen.HideScreen();
                ProjectionScreen.HideScreen();
                mediaDisplay.HideScreen();
            }
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            // A new AboutBox1 is created on every click and replaces the aboutBox field. TopMost
            // is set after Show.
            aboutBox = new AboutBox1(LicenceHandler.CurrentLicenceData.ProductVersion);
            aboutBox.Show();
            aboutBox.TopMost = true;
        }

        private void OnSizeChangedHandler(object sender, EventArgs e)
        {
            // Orientation comes from the primary screen's working area, not from the form's size.
            // A square working area counts as landscape.
            Screen screen = Screen.PrimaryScreen;

            if (screen.WorkingArea.Width < screen.WorkingArea.Height)
            {
                g_landscapeMode = false;
                // In portrait the splitter is pushed to the full width, which hides the controls
                // pane, and the second browse buttons are hidden.
                splitContainer2.SplitterDistance = this.Width;
                youtubeBrowseButton2.Visible = false;
                slideshowBrowseButton2.Visible = false;
                videoBrowseButton2.Visible = false;
                powerpointBrowseButton2.Visible = false;
            }
            else
            {
                g_landscapeMode = true;
                controlsPanelSizeChanged(sender, null);
            }
        }

        private void onFormLoad(object sender, EventArgs e)
        {
            // The settings are parsed with the invariant culture, so stored sizes must use a dot
            // decimal. A malformed value throws FormatException here, and a null value gives 0.
            m_previewfontSize = Convert.ToDouble(Settings.Default.PreviewScreenFontSize, System.Globalization.CultureInfo.InvariantCulture);
            m_projectionfontSize = Convert.ToDouble(Settings.Default.ProjectionScreenFontSize, System.Globalization.CultureInfo.InvariantCulture);
            m_fontSizeBiblePreview = Convert.ToDouble(Settings.Default.PreviewScreenBibleFontSize, System.Globalization.CultureInfo.InvariantCulture);
            m_fontSizeBibleProjection = Convert.ToDouble(Settings.Default.ProjectionScreenBibleFontSize, System.Globalization.CultureInfo.InvariantCulture);

            // The tick handler is attached here, and the timer polls m_refreshMeetingSongs every
            // 40 ms so the combo is rebuilt on the UI thread.
            RefreshSongsTimer.Interval = 40;
            RefreshSongsTimer.Tick += RefreshSongsTimer_Tick;
            RefreshSongsTimer.Start();

            // The licence options are reapplied every 20000 ms (20 s).
            CheckUpdateTimer.Interval = 20000;
            CheckUpdateTimer.Tick += new EventHandler(CheckUpdateTimer_Tick);
            CheckUpdateTimer.Start();
        }

        private void RefreshSongs()
        {
            // The keys are augmented titles when the list came from LoadCurrentSongList, so the
            // combo shows those titles in dictionary enumeration order.
            List<string> listSongs = g_songs.Select(kvp => kvp.Key).ToList();

            songsCombo.Items.Clear();
            songsCombo.Items.AddRange(listSongs.ToArray());
            songsCombo.Enabled = true;
            updateDyslexiaSongs();
            if (songsCombo.Items.Count > 0) versesCombo.Focus();
        }

        private void RefreshSongsTimer_Tick(object sender, EventArgs e)
        {
            if (m_refreshMeetingSongs)
            {
                // The flag is cleared before the refresh, so one request causes one rebuild.
                m_refreshMeetingSongs = false;
                RefreshSongs();
            }
        }

        private void ApplyLicenceOptions()
        {
            // A call from another thread is re-posted to the UI thread with BeginInvoke and then
            // returns, so the rest of the method runs on the UI thread.
            if (InvokeRequired)
            {
                this.BeginInvoke(new valueDelegate(ApplyLicenceOptions));
                return;
            }
            // Each control follows the Restricted flag directly. Because CheckUpdateTimer calls
            // this method every 20 seconds, an unrestricted licence sets previewBrowser and
            // controlsPanel visible again on each call.
            ProjectionButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            DyslexiaButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            findSongButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            createSongButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            editSongButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            previewBrowser.Visible = !LicenceHandler.CurrentLicenceData.Restricted;
            controlsPanel.Visible = !LicenceHandler.CurrentLicenceData.Restricted;
            if (LicenceHandler.CurrentLicenceData.Restricted)
            {
                splitContainer2.SplitterDistance = this.Width;
            }

            string s;
            // The window title joins the product version and the server status, separated by
            // spaces.
            s = "EasyProjector " + LicenceHandler.CurrentLicenceData.ProductVersion + " " + LicenceHandler.CurrentLicenceData.ServerStatus;

            if (InvokeRequired)
            {
                this.Invoke( (Action) (() => this.Text = s));
            }
            else
            {
                this.Text = s;
            }


        }

        private void CheckUpdateTimer_Tick(object sender, EventArgs e)
        {
            ApplyLicenceOptions();
        }

        /// <summary>
        /// Recognises two captured page shapes by marker text and returns a rebuilt standalone
        /// page. Before returning, it stores that page in ChordsData on every song whose Title
        /// equals the extracted title, both in the database and in g_songs. For any other page it
        /// returns the current song's stored chords, or "" when there is no current song. Any
        /// exception is logged and "" is returned.
        /// </summary>
        internal string doDyslexiaMode(string html)
        {
            string widget;
            int start, end;
            string text, head;
            List<Song> songsList;

            try
            {
                widget = html;

                if (html.Contains("ChordSheetViewerContainer"))
                {
                    // The offset of 11 skips the 10 characters of cproTitle plus its closing quote
                    // and one further character. The title is then read up to the next </span>.
                    start = widget.IndexOf("cproTitle\"") + 11;
                    end = widget.IndexOf("</span>", start);
                    text = widget.Substring(start, end - start);

                    // The cut starts 9 characters before the container marker and ends at the
                    // first <script after it.
                    start = widget.IndexOf("ChordSheetViewerContainer") - 9;
                    end = widget.IndexOf("<script", start);

                    widget = widget.Substring(start, end - start);

                    // Removed css due to unwanted results

                    start = widget.IndexOf("<link");
                    // Only the first link tag is removed. If there is no link tag, IndexOf returns
                    // -1 and the next IndexOf throws into the catch.
                    end = widget.IndexOf(">", start) + 1;
                    widget = widget.Remove(start, end - start);

                    // Add our own css

                    head = "<html><head><link rel='stylesheet' type='text/css' href='http://appassets.example/ChordSheet_v21.css' /></head>";
                    widget = head + "<body style=\"background-color: lightblue; padding: 0px; margin: 0px;\" >" + widget + "</body></html>";

                    // Every div and span gets an inline light-blue background.
                    widget = widget.Replace("<div", "<div style=\"background-color: lightblue;\" ");
                    widget = widget.Replace("<span", "<span style=\"background-color: lightblue;\" ");

                    songsList = g_songs.Select(x => x.Value).ToList();

                    foreach (Song s in songsList)
                    {
                        // The match is on Title, not AugmentedTitle, so all songs sharing that
                        // title receive the same chord page.
                        if ((s.Title.Equals(text)))
                        {
                            s.ChordsData = widget;
                            UpdateSongInDatabase(s);
                            // The g_songs lookup by AugmentedTitle throws if the song is held
                            // under another key. That exception falls to the catch, and the method
                            // returns "".
                            g_songs[s.AugmentedTitle].ChordsData = widget;
                        }
                    }
                    SaveCurrentSongList();
                    return widget;
                }
                else if (html.Contains("<!-- Chord Stuff -->"))
                {// ChordPro only

                    // The title is taken from the second <h1>: the search starts one character
                    // after the first <h1>, and +4 skips the tag. For example, with <h1> at 100
                    // and again at 250, start becomes 254.
                    start = html.ToLower().IndexOf("<h1>", html.IndexOf("<h1>") + 1) + 4;
                    end = html.ToLower().IndexOf("</h1>", start);
                    text = html.Substring(start, end - start);
                    // The page is cut from the songDisplay div up to the //Chords marker comment.
                    start = html.IndexOf("<div id=\"songDisplay\"");
                    widget = html.Remove(0, start);
                    start = widget.IndexOf("<!-- //Chords -->");
                    widget = widget.Substring(0, start);
                    // make text bigger
                    widget = widget.Replace("125%", "200%");
                    // Add inline style info
                    string style;

                    style = "<!DOCTYPE html>\t";
                    style = style + "<html><head><style>";
                    style = style + " body { background-color: lightblue; } ";
                    style = style + " div { font-family: \"Lucida Console\", \"Courier New\", monospace;  } ";
                    style = style + " h1 { font-family: Arial, Helvetica, sans-serif; } ";
                    style = style + " span { display: inline-block; } ";
                    style = style + " .segment-label { margin-top: 20px; } ";
                    style = style + "</style></head>";
                    widget = style + "<body><h1>" + text + "</h1>" + widget + "</body>";

                    songsList = g_songs.Select(x => x.Value).ToList();

                    foreach (Song s in songsList)
                    {
                        if ((s.Title.Equals(text)))
                        {
                            s.ChordsData = widget;
                            UpdateSongInDatabase(s);
                            g_songs[s.AugmentedTitle].ChordsData = widget;
                        }
                    }
                    SaveCurrentSongList();

                    return widget;
                }
                else if (g_song != null)
                {
                    return g_song.ChordsData;
                }
                return "";
            }
            catch (Exception ex)
            {
                SimpleLogger.SimpleLog.Error(ex.Message, true);
                return "";
            }
        }

        private void enlargeButton_Click(object sender, EventArgs e)
        {
            // Pending song links take priority. Next comes a pending YouTube link, and only when
            // neither is pending does the click zoom the focused control with Ctrl and plus.
            if (worshipTeam.songLinks.Count > 0)
            {
                worshipTeam.FetchSongs();
            }
            else if (worshipTeam.youTubeLink.Length > 0)
            {
                if (YouTubeScreens == null) YouTubeScreens = new List<YouTubeForm>();
                // The placeholder song has a single item, YouTube, with no lines, and its
                // Background holds the video link.
                Song song = new Song();
                song.Author = "Unknown";
                song.Title = worshipTeam.youTubeTitle;
                song.AugmentedTitle = worshipTeam.youTubeTitle + " (YouTube)";
                song.Copyright = "";
                song.Background = worshipTeam.youTubeLink;
                song.Items = new Dictionary<string, List<string>>();
                song.Items.Add("YouTube", new List<string>());
                song.ItemKeys = new List<string>();
                song.ItemKeys.Add("YouTube");
                YouTubeForm youTubeForm = new YouTubeForm(this, worshipTeam.youTubeLink);
                // The link is cleared so the next click does not add the same video again.
                worshipTeam.youTubeLink = "";
                YouTubeScreens.Add(youTubeForm);
                // The song is keyed by its Title, which matches the combo text that
                // SaveCurrentSongList looks up. Its AugmentedTitle carries the (YouTube) suffix
                // that InitialiseYouTubeVideos searches for.
                if (!g_songs.ContainsKey(song.Title)) g_songs.Add(song.Title, song);
                if (!songsCombo.Items.Contains(song.Title)) songsCombo.Items.Add(song.Title);
                SaveCurrentSongList();
            }
            else  SendKeys.Send("^{+}");
            growButton.BackColor = Color.AliceBlue;
        }

        private void forwardButton_Click(object sender, EventArgs e)
        {
            // When the full preview is showing, the first press only hides it. Later presses
            // navigate the song-select pane if it is visible, otherwise the worship-team pane.
            if (songFullPreview.webView21.Visible) songFullPreview.webView21.Visible = false;
            else
            {
                if (songSelect.webView21.Visible) songSelect.GoForward();
                else worshipTeam.GoForward();
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (songFullPreview.webView21.Visible) songFullPreview.webView21.Visible = false;
            else
            {
                if (songSelect.webView21.Visible) songSelect.GoBack();
                else worshipTeam.GoBack();
            }
        }

        private void reduceButton_Click(object sender, EventArgs e)
        {
            // Sends Ctrl and minus to the focused control, the counterpart of the zoom in
            // enlargeButton_Click.
            SendKeys.Send("^-");
        }

        private Microsoft.Web.WebView2.WinForms.WebView2 WebPaneInView()
        {
            // Picks a pane by priority: the full preview, then song select, then worship team as
            // the fallback.
            return songFullPreview.webView21.Visible ? songFullPreview.webView21 : songSelect.webView21.Visible ? songSelect.webView21 : worshipTeam.webView21;
        }

        private void buttonTop_Click(object sender, EventArgs e)
        {
            WebPaneInView().ExecuteScriptAsync("window.scrollTo(0, 0);");
        }

        private void ScrollButton_Click(object sender, EventArgs e)
        {
            // Toggles auto-scroll. The interval handle is kept on window.tnScroll, and the page
            // scrolls 1 px every 30 ms, about 33 px per second, until the next click clears it.
            WebPaneInView().ExecuteScriptAsync("if (window.tnScroll) { clearInterval(window.tnScroll); window.tnScroll = null; } else window.tnScroll = setInterval(function(){ window.scrollBy(0, 1); }, 30);");
        }

        /// <summary>
        /// Returns a new bitmap with only the alpha channel scaled by alpha/255 and RGB left as it
        /// is. For example, alpha 128 gives a of about 0.502, so an opaque pixel ends near 128. The
        /// input bitmap is not changed.
        /// </summary>
        private static Bitmap SetAlpha(Bitmap bmpIn, int alpha)
        {
            Bitmap bmpOut = new Bitmap(bmpIn.Width, bmpIn.Height);
            float a = alpha / 255f;
            Rectangle r = new Rectangle(0, 0, bmpIn.Width, bmpIn.Height);

            float[][] matrixItems = {
                new float[] {1, 0, 0, 0, 0},
                new float[] {0, 1, 0, 0, 0},
                new float[] {0, 0, 1, 0, 0},
                new float[] {0, 0, 0, a, 0},
                new float[] {0, 0, 0, 0, 1}};

            System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(matrixItems);

            System.Drawing.Imaging.ImageAttributes imageAtt = new System.Drawing.Imaging.ImageAttributes();
            imageAtt.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            using (Graphics g = Graphics.FromImage(bmpOut))
            {
                g.DrawImage(bmpIn, r, r.X, r.Y, r.Width, r.Height, GraphicsUnit.Pixel, imageAtt);
            }
            imageAtt.Dispose();

            return bmpOut;
        }

        // Database stuff

        private void UpdateSongInDatabase(Song l_song)
        {
            // If another database operation has the flag set, the call returns without writing and
            // the update is lost. A song found by Title has only its ChordsData replaced. A song
            // not found is inserted whole with an ObjectId key.
            if (!g_dbThreadRunning)
            {
                g_dbThreadRunning = true;

                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaNex"));

                try
                {

                    using (var db = new LiteDatabase(songDb))
                    {
                        var s = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);

                        Song existingSong = s.Find(x => x.Title == l_song.Title).FirstOrDefault();

                        if (existingSong != null)
                        {
                            existingSong.ChordsData = l_song.ChordsData;
                            s.Update(existingSong);
                        }
                        else
                        {
                            s.Insert(l_song);
                        }
                    }

                }
                catch (Exception ex)
                {
                    SimpleLogger.SimpleLog.Error(ex.Message, true);
                }

                g_dbThreadRunning = false;
            }
        }

        internal static List<string> ListSongsInDatabase()
        {
            DirectoryInfo di;

            // The database file's folder is created when missing, before LiteDB opens the file.
            di = Directory.GetParent(songDb);
            if (!di.Exists) Directory.CreateDirectory(di.FullName);
            using (var db = new LiteDatabase(songDb))
            {
                var s = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);
                // The index is on Title, the field UpdateSongInDatabase searches by, while this
                // query filters and sorts on AugmentedTitle.
                s.EnsureIndex(x => x.Title);

                List<string> names = new List<string>();

                try
                {
                    // Titles of 3 characters or fewer are left out. On a read error the user may
                    // reset, which closes and deletes the database file, and an empty list is
                    // returned.
                    names = s.Query()
                                .Where(x => x.AugmentedTitle.Length > 3)
                                .OrderBy(x => x.AugmentedTitle, Query.Ascending)
                                .Select(x => x.AugmentedTitle)
                                .ToList();
                }
                catch
                {
                    SimpleLogger.SimpleLog.Error("Can't read songs database!", true);
                    string message = "Error reading songs database. Reset?";
                    // A TopMost owner form keeps the message box above other windows, and it is
                    // disposed after the dialog closes.
                    Form f = new Form(){ TopMost = true };
                    DialogResult result = MessageBox.Show(f, message, "Database error!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    f.Dispose();

                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            // The database is disposed first so its file is no longer held open
                            // when File.Delete runs.
                            db.Dispose();
                            File.Delete(songDb);
                        }
                        catch( Exception ex )
                        {
                            var message1 = "Failed to delete songs database";
                            SimpleLogger.SimpleLog.ErrorFormat("Failed to delete songs database! {0}", ex.Message);
                            var form = new Form() { TopMost = true };
                            MessageBox.Show(form, message1, "Database error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            form.Dispose();
                        }
                     }
                }
                return names;
            }
        }

        private void LoadCurrentSongList()
        {
            if (File.Exists(tempDb))
            {
                // The saved list is used only when its file was written within RetainMeetingHours.
                // For example, with 6 hours, a file written 7 hours ago is ignored.
                if (File.GetLastWriteTime(tempDb) < DateTime.Now.AddHours(-(Settings.Default.RetainMeetingHours)))
                {
                    SimpleLogger.SimpleLog.Info("Saved song list ignored as too old.", true);
                    return;
                }
            }
            else
            {
                return;
            }

            if (!g_dbThreadRunning)
            {
                g_dbThreadRunning = true;

                DirectoryInfo di;

                di = Directory.GetParent(tempDb);
                if (!di.Exists) Directory.CreateDirectory(di.FullName);

                try
                {
                    using (var db = new LiteDatabase(tempDb))
                    {
                        var s = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);
                        List<Song> listSongs = s.FindAll().ToList();
                        // g_songs is cleared only after the file has opened and been read, so a
                        // failure to open leaves the current list untouched.
                        g_songs.Clear();

                        foreach (Song song in listSongs)
                        {
                            try
                            {
                                // A duplicate augmented title makes Add throw, and that exception
                                // is swallowed, so the first song with that title is kept.
                                g_songs.Add(song.AugmentedTitle, song);
                            }
                            catch { }
                        }
                    }
                    // The combo is not touched here. The flag makes the next RefreshSongsTimer
                    // tick rebuild it.
                    m_refreshMeetingSongs = true;
                }
                catch (Exception ex)
                {
                    SimpleLogger.SimpleLog.Error(ex.Message, true);
                }
                g_dbThreadRunning = false;
            }
        }

        private void InitialiseYouTubeVideos()
        {
            // Forms are created only once, while YouTubeScreens is still null. There is one form
            // for each song whose AugmentedTitle contains (YouTube), using its Background as the
            // link.
            if (YouTubeScreens == null)
            {
                YouTubeScreens = new List<YouTubeForm>();
                foreach (Song s in g_songs.Values)
                {
                    if (s.AugmentedTitle.Contains("(YouTube)"))
                    {
                        YouTubeScreens.Add(new YouTubeForm(this, s.Background));
                    }
                }
            }

        }

        internal void SaveCurrentSongList()
        {
            // The temporary collection is wiped and rewritten in combo order, with explicit ids 0,
            // 1, 2 and so on.
            if (!g_dbThreadRunning)
            {
                g_dbThreadRunning = true;

                DirectoryInfo di;

                di = Directory.GetParent(tempDb);
                if (!(di.Exists)) Directory.CreateDirectory(di.FullName);

                try
                {

                    using (var db = new LiteDatabase(tempDb))
                    {
                        var s = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);
                        s.DeleteAll();
                        int i = 0;
                        foreach (object o in songsCombo.Items)
                        {
                            string title = o.ToString();
                            // Each combo entry must be a g_songs key. A missing key throws after
                            // DeleteAll has run, so the file keeps only the songs inserted before
                            // it, and the error is logged.
                            Song song = g_songs[title];

                            s.Insert(i, song);
                            i++;
                        }
                    }

                }
                catch (Exception ex)
                {
                    SimpleLogger.SimpleLog.Error(ex.Message, true);
                }

                g_dbThreadRunning = false;
            }
        }


        // Utility Functions

        private static void SetText(TextBox textBox, string str)
        {
            // Measures the string in the text box's font and sets the width to the rounded result,
            // with nothing added for borders or padding. For example, 87.6 becomes 88.
            Graphics g = textBox.CreateGraphics();
            SizeF size = g.MeasureString(str, textBox.Font);
            g.Dispose();
            textBox.Width = (int)Math.Round(size.Width);
            textBox.Text = str;
        }
    }
}
