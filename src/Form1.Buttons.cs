using System.Linq;

namespace TorlaNex {
    partial class Form1 {
        /// <summary>
        /// Counts down the seconds shown to the operator and resets to the interval instead of
        /// showing 0. With interval 5 it shows 5, 4, 3, 2, 1, 5. The page advances on its own
        /// setInterval; this timer only drives the label. The text must stay an integer or Convert
        /// throws.
        /// </summary>
        private void SlideshowTimer_Tick(object sender, System.EventArgs e) {
            int i = System.Convert.ToInt32(slideshowTransitionCounter.Text);

            i--;

            slideshowTransitionCounter.Text = i.ToString();

            if (i == 0) {
                slideshowTransitionCounter.Text = slideshowInterval.Value.ToString();
            }
        }

        private void recordButton_click(object sender, System.EventArgs e) {
            // Only one recorder window exists; another click brings it to the front.
            if (RecorderForm.formCreated) recForm.BringToFront();
            else {
                recForm = new RecorderForm();
                recForm.Show();
            }
        }

        private void BibleVersionCombo_SelectedValueChanged(object sender, System.EventArgs e) {
            if (Helper.CheckForInternetConnection() == false) {
                System.Windows.Forms.MessageBox.Show("Connect to internet to have a selection\r\nof translations.");
            }
        }

        private void songSelectButton_Click(object sender, System.EventArgs e) {

            // The browser panels share one area, so the others are hidden before songSelect is
            // shown.
            if (worshipTeam.webView21.Visible) {
                worshipTeam.Hide();
            }
            if (songFullPreview.webView21.Visible) {
                songFullPreview.Hide();
            }

            songSelect.Show();

        }

        private void MediaTrackbar_Scroll(object sender, System.EventArgs e) {
            mediaDisplay.SetPosition();
        }

        private void showSongPartButton_click(object sender, System.EventArgs e)               // show next part bibleverse
        {
            // Wraps to part 0 after the last part. versesCombo must have items, because the modulo
            // throws when Count is 0.
            currentDisplayItem = (currentDisplayItem + 1) % versesCombo.Items.Count;
            versesCombo.SelectedIndex = currentDisplayItem;
            BibleProjectionScreen.GotoSlide(currentDisplayItem);
        }

        private void stopSlideButton_click(object sender, System.EventArgs e) {
            BibleProjectionScreen.StopSlideshow();
            SlideshowTimer.Stop();
        }

        private void autoSlideButton_click(object sender, System.EventArgs e) {
            // Converts seconds to milliseconds; 7 gives 7000.
            int i = System.Convert.ToInt32(slideshowInterval.Value) * 1000;
            BibleProjectionScreen.AutoAdvance(i);      // i is slide transition delay in milliseconds
            slideshowTransitionCounter.Text = slideshowInterval.Value.ToString();
            SlideshowTimer.Interval = 1000;          // tick every second
            SlideshowTimer.Start();
        }

        private void previousSlideButton_click(object sender, System.EventArgs e)
        {
            BibleProjectionScreen.PrevSlide();
        }

        private void nextSlideButton_click(object sender, System.EventArgs e)
        {
            BibleProjectionScreen.NextSlide();
        }

        private void helpButton_Click(object sender, System.EventArgs e)
        {
            new TipOfTheDay();        // the Tip Of The Day form
        }

        private void ScrollTopButton_Click(object sender, System.EventArgs e)
        {
            BibleProjectionScreen.ScrollTop();
        }

        private void ScrollStopButton_Click(object sender, System.EventArgs e)
        {
            BibleProjectionScreen.ScrollStop();
        }

        private void ScrollUpButton_Click(object sender, System.EventArgs e)
        {
            BibleProjectionScreen.ScrollUp();
        }

        private void ScrollDownButton_Click(object sender, System.EventArgs e)
        {
            BibleProjectionScreen.ScrollDown();
        }

        private void RandomMessage_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return always updates the preview. The projection shows the message, or hides it
            // when the box is empty, only when a projection screen exists.
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                ShowItemPreview();
                if (Helper.ProjectionScreen != null)      // project screen
                {
                    if (randomMessage.Text.Length > 0) {
                        mesgForm.ShowMessage(randomMessage.Text);                 // project screen
                    } else {
                        mesgForm.HideMessage();                   // project screen
                    }
                }
            }
        }

        private void previousPptSlide_MouseLeave(object sender, System.EventArgs e)
        {
            versesCombo.Focus();
        }

        /// <summary>
        /// With soffice, the first soffice.bin process is brought forward. Otherwise it is the
        /// first POWERPNT process that has a main window. The result tells callers whether any
        /// window was brought forward.
        /// </summary>
        private bool FocusPowerPoint()
        {
            bool result = false;

            if (soffice)
            {
                System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName("soffice.bin");
                if (p.Length > 0)
                {
                    System.IntPtr h = p[0].MainWindowHandle;
                    SetForegroundWindow(h);
                    result = true;
                }
            }
            else
            {
                System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName("POWERPNT");

                for (int i = 0; i < p.Length; i++)
                {
                    System.IntPtr h = p[i].MainWindowHandle;
                    if (h != System.IntPtr.Zero)
                    {
                        SetForegroundWindow(h);
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        private void previousPptSlide_click(object sender, System.EventArgs e)
        {
            if (soffice)
            {
                // SendKeys goes to whichever window has focus, so keys are sent only after
                // focusing succeeded.
                if (FocusPowerPoint())
                    System.Windows.Forms.SendKeys.SendWait("{LEFT}");
            }
            else
            {
                // SlideShowWindows is indexed from 1, and a show must be running.
                oSlideShowView.Application.SlideShowWindows[1].Activate();
                oSlideShowView.Previous();
            }
            // Any slide move returns focus to versesCombo through the timer and clears the
            // faded-to-blank state.
            VersesComboFocusTimer.Start();
            button_FadeToBlank.Text = "Fade to blank";
            fadedToBlank = false;
            button_FadeToBlank.BackColor = System.Drawing.Color.AliceBlue;
        }

        private void nextPptSlide_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void nextPptSlide_click(object sender, System.EventArgs e)
        {

            if (soffice)
            {
                if (FocusPowerPoint())
                    System.Windows.Forms.SendKeys.SendWait("{RIGHT}");
            }
            else
            {
                oSlideShowView.Application.SlideShowWindows[1].Activate();
                oSlideShowView.Next();
            }
            VersesComboFocusTimer.Start();
            button_FadeToBlank.Text = "Fade to blank";
            fadedToBlank = false;
            button_FadeToBlank.BackColor = System.Drawing.Color.AliceBlue;
        }

        /// <summary>
        /// The same countdown, but reaching 0 also advances the show through oSlideShowView. With
        /// interval 10, one slide moves every 10 one-second ticks.
        /// </summary>
        private void PptTimer_Tick(object sender, System.EventArgs e) {
            int i = System.Convert.ToInt32(pptTransitionCounter.Text);

            i--;

            pptTransitionCounter.Text = i.ToString();

            if (i == 0) {
                pptTransitionCounter.Text = pptInterval.Value.ToString();
                oSlideShowView.Application.SlideShowWindows[1].Activate();
                oSlideShowView.Next();
            }
        }

        private void autoAdvancePpt_click(object sender, System.EventArgs e)
        {
            PptTimer.Interval = 1000;          // tick every second
            PptTimer.Start();
            pptTransitionCounter.Text = pptInterval.Value.ToString();
            VersesComboFocusTimer.Start();

            button_FadeToBlank.Text = "Fade to blank";
            fadedToBlank = false;
            button_FadeToBlank.BackColor = System.Drawing.Color.AliceBlue;
        }

        private void stopPptAutoAdvance_click(object sender, System.EventArgs e)
        {
            PptTimer.Stop();
            VersesComboFocusTimer.Start();
        }

        private void restartPpt_click(object sender, System.EventArgs e) {
            if (soffice) {
                if (FocusPowerPoint())
                    System.Windows.Forms.SendKeys.SendWait("{HOME}");       // go to first slide
            } else {
                oSlideShowView.Application.SlideShowWindows[1].Activate();
                // Slide numbers start at 1.
                oSlideShowView.GotoSlide(1, Microsoft.Office.Core.MsoTriState.msoTrue);     // go to first slide
            }

            VersesComboFocusTimer.Start();

            button_FadeToBlank.Text = "Fade to blank";
            fadedToBlank = false;
            button_FadeToBlank.BackColor = System.Drawing.Color.AliceBlue;
        }

        private void StopButtonY_MouseLeave(object sender, System.EventArgs e)
        {
            versesCombo.Focus();
        }

        private void PlayButtonY_MouseLeave(object sender, System.EventArgs e)
        {
            versesCombo.Focus();
        }

        private void FastFwdButtonY_MouseLeave(object sender, System.EventArgs e)
        {
            // Only videos currently on the projection screen receive the command.
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.Forward_MouseLeave(null, null);
                }
        }

        private void RewindButtonY_MouseLeave(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.Rewind_MouseLeave(null,null);
                }
        }

        private void volUpButtonY_click(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    // The fade starts on click and stops when the pointer leaves the button.
                    youtube.FadeVolumeUp();
                }
        }

        private void volUpButtonY_MouseLeave(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in YouTubeScreens)
                if (youtube.OnProjectionScreen)

                {
                    youtube.VolumeFadeStop();
                }
        }

        private void volDownButtonY_click(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.FadeVolumeDown();
                }
        }

        private void volDownButtonY_MouseLeave(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.VolumeFadeStop();
                }
        }

        private void muteButtonY_click(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.Mute();
                }
        }

        private void stopButton_click(object sender, System.EventArgs e)
        {
            mediaDisplay.Stop();
        }


        private void fastFwdButton_click(object sender, System.EventArgs e)
        {
            mediaDisplay.FastForward();
        }

        private void rewindButton_click(object sender, System.EventArgs e)
        {
            mediaDisplay.Rewind();
        }

        private void removeSongButton_click(object sender, System.EventArgs e)
        {
            removeSongFromMeeting_click(null,null);
        }



        /// <summary>
        /// Shows the cached worship team page if it has HTML; otherwise the service list loads only
        /// when online, and with no connection nothing is shown.
        /// </summary>
        private void HomeButton_Click(object sender, System.EventArgs e)
        {
            if (this.songFullPreview.webView21.Visible)
                this.songFullPreview.webView21.Visible = false;
            if (songSelect.webView21.Visible) {
                songSelect.Hide();
            }

            if (worshipTeam.html.Length > 0)
                worshipTeam.Show();
            else
            if (Helper.CheckForInternetConnection())
                worshipTeam.webView21.Source = new System.Uri("https://www2.worshipteam.com/service-list.php", System.UriKind.Absolute);
        }


        private void playButtonY_click(object sender, System.EventArgs e) {
            foreach (YouTubeForm youtube in YouTubeScreens)
                if (youtube.OnProjectionScreen) {
                    youtube.PlayPause();
                }
        }


        private void stopButtonY_click(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.Stop();
                }
        }

        private void rewindButtonY_click(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.Rew();
                }
        }

        private void fastFwdButtonY_click(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.FF();
                }
        }

        private void rewindToStartButtonY_click(object sender, System.EventArgs e)
        {
            foreach (YouTubeForm youtube in Form1.YouTubeScreens)
                if (youtube.OnProjectionScreen)
                {
                    youtube.Home();
                }
        }

        private void rewindToStartButton_click(object sender, System.EventArgs e)
        {
            if (mediaDisplay != null)
                mediaDisplay.RewindToStart();
        }

        private void playButton_click(object sender, System.EventArgs e)
        {
            if (mediaDisplay != null)
                mediaDisplay.Play();
            else
            {
                // With no media display, this clicks 100 pixels in from the top-left of the
                // projection screen's working area, so the player shown there gets the click.
                // Helper.ProjectionScreen must not be null here.
                ClickOnPointTool.ClickOnPoint(this.Handle, new System.Drawing.Point(Helper.ProjectionScreen.WorkingArea.Left + 100, Helper.ProjectionScreen.WorkingArea.Top + 100));
            }
        }

        private void pauseButton_click(object sender, System.EventArgs e)
        {
            if (mediaDisplay != null)
                mediaDisplay.Pause();
            else
            {
                ClickOnPointTool.ClickOnPoint(this.Handle, new System.Drawing.Point(Helper.ProjectionScreen.WorkingArea.Left + 100, Helper.ProjectionScreen.WorkingArea.Top + 100));
            }
        }

        private void editSongButton_click(object sender, System.EventArgs e)
        {
            // Only one editor is allowed at a time.
            if (SongEditForm.m_songEditFormShowing)
                return;

            // Items whose AugmentedTitle ends in (Bible), (Video), (YouTube) or (Picture) are not
            // opened in the editor.
            if (g_song != null &&
                !(g_song.AugmentedTitle.EndsWith("(Bible)")) &&
                !(g_song.AugmentedTitle.EndsWith("(Video)")) &&
                !(g_song.AugmentedTitle.EndsWith("(YouTube)")) &&
                !(g_song.AugmentedTitle.EndsWith("(Picture)"))
                ) {
                SongEditForm form = new SongEditForm(this, g_song);
                form.Show();
            }
        }

        private void createSongButton_click(object sender, System.EventArgs e)
        {

            if (SongEditForm.m_songEditFormShowing)
                return;

            SongEditForm form = new SongEditForm(this);
            form.Show();
        }

        private void FindSongButton_click(object sender, System.EventArgs e)
        {
            if (Helper.CheckForInternetConnection())
            {
                // InputBox returns an empty string both on Cancel and for an empty entry, so
                // either one ends here. If the default text is left unchanged, it is searched for.
                string s = Microsoft.VisualBasic.Interaction.InputBox("Type the name of the song below", "Find Song", "Song title here", -1, -1);
                if (s.Length == 0)
                    return;
                // Encoding keeps spaces and '&' in the title intact within the query string.
                s = System.Web.HttpUtility.UrlEncode(s);

                songSelect.webView21.Source = new System.Uri("https://songselect.ccli.com/search/results?SearchText="+s, System.UriKind.Absolute);
                songSelect.Show();
                worshipTeam.Hide();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("No internet connection");
            }
        }


        private void youtubeBrowseButton_click(object sender, System.EventArgs e)
        {
            string url, name;
            using (InputBox2 frm = new InputBox2())
            {
                System.Windows.Forms.DialogResult r = frm.ShowDialog();
                {
                    if (r == System.Windows.Forms.DialogResult.OK)
                    {
                        url = frm.youTubeLink;
                        name = frm.videoName;
                    }
                    else
                    {
                        this.VersesComboFocusTimer.Start();
                        return;
                    }
                }
            }

            // A "youtube" link becomes an embed link by replacing "watch?v=". A "youtu.be" short
            // link keeps the text after its last '/' as the id, so ".../abc" becomes
            // ".../embed/abc".
            if (url.ToLower().Contains("youtube"))
            {
                url = url.Replace("watch?v=", "embed/");
            }
            else
            if (url.ToLower().Contains("youtu.be"))
            {
                url = ("https://www.youtube.com/embed/" + url.AfterLast("/"));
            }
            else
            if (name.Length > 0)     // user typed description
            {
                // Any other input with a name runs a YouTube search in the worship team panel and
                // adds nothing to the list, because url still lacks "youtube".
                worshipTeam.webView21.Source = new System.Uri("https://www.youtube.com/results?search_query=" + System.Web.HttpUtility.UrlEncode(name), System.UriKind.Absolute);
                worshipTeam.youTubeTitle = name;
                songFullPreview.webView21.Visible =false;       
                songSelect.Hide();
                worshipTeam.Show();
            }


            if (url.ToLower().Contains("youtube"))
            {
                // Created on the first YouTube item.
                if (YouTubeScreens == null)
                    YouTubeScreens = new System.Collections.Generic.List<YouTubeForm>();


                Song song = new Song();
                song.Author = "Unknown";
                song.Title = name;
                song.AugmentedTitle = name + " (YouTube)";
                song.Copyright = "";
                song.Background = url;
                song.Items = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
                song.Items.Add("YouTube", new System.Collections.Generic.List<string>());
                song.ItemKeys = new System.Collections.Generic.List<string>();
                song.ItemKeys.Add("YouTube");

                // A new YouTubeForm is added on every call, even for a title already listed, while
                // g_songs and songsCombo keep one entry per title.
                YouTubeForm youTubeForm = new YouTubeForm(this, url);
                YouTubeScreens.Add(youTubeForm);

                // YouTube, picture and video items are keyed by plain Title; slideshows are keyed
                // by AugmentedTitle.
                if (!g_songs.ContainsKey(song.Title))
                    g_songs.Add(song.Title, song);

                if (!songsCombo.Items.Contains(song.Title))
                    songsCombo.Items.Add(song.Title);

                SaveCurrentSongList();
            }
        }



        private void videoBrowseButton_click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog browseDlg = new System.Windows.Forms.OpenFileDialog();
            browseDlg.Title = "Choose one or more media file(s)";
            browseDlg.InitialDirectory = TorlaNex.Properties.Settings.Default.VideoFilesPath;
            browseDlg.Filter = "Media files |*.mp4; *.avi; *.mov; *.wmv; *.flv; *.m4a; *.3gp; *.mp3; *.jpg; *.jpeg; *.gif; *.webp; *.png; *.bmp;";
            browseDlg.FilterIndex = 2;
            browseDlg.DereferenceLinks = true;
            browseDlg.Multiselect = true;

            if (browseDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                // The folder of the first chosen file is remembered for next time.
                TorlaNex.Properties.Settings.Default.VideoFilesPath = System.IO.Path.GetDirectoryName(browseDlg.FileName);

                foreach (System.String filename in browseDlg.FileNames)
                {
                    // Pictures and videos are keyed by file name without the folder, so of two
                    // files with the same name only the first is added.
                    if (IsImage(filename)) {
                        Song song = new Song();
                        song.Author = "";
                        song.Title = System.IO.Path.GetFileName(filename);
                        song.AugmentedTitle = song.Title + " (Picture)";
                        song.Copyright = "";
                        song.Background = filename;
                        song.Items = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
                        song.Items.Add("Picture", new System.Collections.Generic.List<string>());
                        song.ItemKeys = new System.Collections.Generic.List<string>();
                        song.ItemKeys.Add("Picture");

                        if (!g_songs.ContainsKey(song.Title))
                            g_songs.Add(song.Title, song);

                        if (!songsCombo.Items.Contains(song.Title))
                            songsCombo.Items.Add(song.Title);
                    }
                    else {
                        Song song = new Song();
                        song.Author = "Unknown";
                        song.Title = System.IO.Path.GetFileName(filename);
                        song.AugmentedTitle = song.Title + " (Video)";
                        song.Copyright = "";
                        song.Background = filename;
                        song.Items = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
                        song.Items.Add("Video", new System.Collections.Generic.List<string>());
                        song.ItemKeys = new System.Collections.Generic.List<string>();
                        song.ItemKeys.Add("Video");

                        if (!g_songs.ContainsKey(song.Title))
                            g_songs.Add(song.Title, song);

                        if (!songsCombo.Items.Contains(song.Title))
                            songsCombo.Items.Add(song.Title);
                    }
                }

                SaveCurrentSongList();
            }

            versesCombo.Focus();

        }

        private void slideshowBrowseButton_click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog browseDlg = new System.Windows.Forms.OpenFileDialog();
            browseDlg.Title = "Choose one or more media file(s)";
            browseDlg.InitialDirectory = TorlaNex.Properties.Settings.Default.SlideshowFilesPath;
            browseDlg.Filter = "Pictures |*.jpg; *.jpeg; *.png; *.webp; *.bmp;";
            browseDlg.FilterIndex = 2;
            browseDlg.DereferenceLinks = true;
            browseDlg.Multiselect = true;

            if (browseDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                TorlaNex.Properties.Settings.Default.SlideshowFilesPath = System.IO.Path.GetDirectoryName(browseDlg.FileName);

                Song song = new Song();
                song.Author = "";
                // The title is the folder name plus a trailing space. While the AugmentedTitle key
                // is taken, the loop rebuilds Title from BeforeLast(" ") and a counter starting at
                // 1.
                song.Title = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(browseDlg.FileName)) + " ";
                song.AugmentedTitle = song.Title + " (Slideshow)";
                song.Copyright = "";
                song.Background = "";
                song.Items = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
                song.ItemKeys = new System.Collections.Generic.List<string>();

                int n = 0;
                foreach (System.String file in browseDlg.FileNames)
                {
                    // Each picture is its own part, "Picture0", "Picture1" and so on, holding its
                    // full path, in the order of FileNames.
                    System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                    list.Add(file);
                    song.Items.Add("Picture" + n.ToString(), list);
                    song.ItemKeys.Add("Picture" + n.ToString());
                    n++;
                }

                try
                {
                    n = 1;
                    while (g_songs.ContainsKey(song.AugmentedTitle)) {
                        song.Title = song.Title.BeforeLast(" ") + " " + n.ToString();
                        song.AugmentedTitle = song.Title + " (Slideshow)";
                        n++;
                    }
                    if (!g_songs.ContainsKey(song.AugmentedTitle))
                        g_songs.Add(song.AugmentedTitle, song);

                    if (!songsCombo.Items.Contains(song.AugmentedTitle))
                        songsCombo.Items.Add(song.AugmentedTitle);
                }
                catch {
                    // The counter reached so far is appended, and this entry is keyed by Title,
                    // unlike the try branch, which uses AugmentedTitle.
                    song.Title = song.Title + " " + n.ToString();
                    song.AugmentedTitle = song.Title + " (Slideshow)";

                    if (!g_songs.ContainsKey(song.Title))
                        g_songs.Add(song.Title, song);

                    if (!songsCombo.Items.Contains(song.Title))
                        songsCombo.Items.Add(song.Title);
                }

                SaveCurrentSongList();
            }

            versesCombo.Focus();
        }

        private void songsCombo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (songsCombo.SelectedItem == null || songsCombo.SelectedIndex < 0)
                return;
            clickedSong = songsCombo.SelectedIndex;
            this.Cursor = System.Windows.Forms.Cursors.NoMoveVert;
        }

        private void songsCombo_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			
        }

        private void songsCombo_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                this.Cursor = System.Windows.Forms.Cursors.Default;

                // A release at or beyond the top or left edge, or within the last 5 pixels on the
                // right or bottom, cancels the drag.
                if (clickedSong < 0) {
                    clickedSong = -1;
                    return;
                }
                if (e.Location.X <= 0 || e.Location.Y <= 0) {
                    clickedSong = -1;
                    return;
                }
                if (e.Location.X >= songsCombo.Width - 5 || e.Location.Y >= songsCombo.Height - 5) {
                    clickedSong = -1;
                    return;
                }
                System.Int32 index = songsCombo.IndexFromPoint(e.Location);
                if (index == clickedSong)
                    return;

                movingSong = true;

                // Both lists must hold the songs in the same order, so index clickedSong names the
                // same song in each. g_songs is rebuilt from the reordered list to keep it that
                // way.
                System.Object item = songsCombo.Items[clickedSong];

                System.Collections.Generic.KeyValuePair<System.String, Song> movedEntry =
                    g_songs.ElementAt(clickedSong);

                songsCombo.Items.RemoveAt(clickedSong);

                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.String, Song>> list = g_songs.ToList();
                list.RemoveAt(clickedSong);

                // A negative index means no item is under the pointer, so the song moves to the
                // end. If the index equals clickedSong, nothing moves.
                if (index < 0) {
                    songsCombo.Items.Add(item);
                    list.Add(movedEntry);
                    songsCombo.SelectedIndex = songsCombo.Items.Count - 1;
                }
                else {
                    songsCombo.Items.Insert(index, item);
                    list.Insert(index, movedEntry);
                    songsCombo.SelectedIndex = index;
                }

                g_songs.Clear();
                foreach (System.Collections.Generic.KeyValuePair<System.String, Song> kvp in list) {
                    g_songs.Add(kvp.Key, kvp.Value);
                }
                songsCombo_SelectedIndexChanged(null, null);

                SaveCurrentSongList();

                clickedSong = -1;
                movingSong = false;
            }
            catch (System.Exception ex) {
                SimpleLogger.SimpleLog.Error(ex.Message, true);
            }
        }


        private void songsCombo_GotFocus(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Both fade buttons are reset because a newly sent item always starts unfaded. The send
        /// button is greyed afterwards to show the item has been sent.
        /// </summary>
        internal void SendSongToMainScreen()
        {

            fadedToBlank = false;
            fadedToBackground = false;
            button_FadeToBlank.Text = "Fade to blank";
            button_FadeToBlank.Enabled = true;
            button_FadeToBackground.Text = "Fade words";
            button_FadeToBackground.Enabled = true;


            button_FadeToBlank.BackColor = System.Drawing.Color.AliceBlue;
            button_FadeToBackground.BackColor = System.Drawing.Color.AliceBlue;

            ShowItemProjection();

            button_SendToMainScreen.BackColor = System.Drawing.Color.LightGray;
            button_SendToMainScreen.ForeColor = System.Drawing.Color.Black;
        }

        private void SendToMainScreen_click(object sender, System.EventArgs e)
        {
            SendSongToMainScreen();
        }

        /// <summary>
        /// A one-shot timer. Focus goes back to versesCombo unless the recorder window has it, or a
        /// PowerPoint item runs with full controls checked, so that keys keep reaching those.
        /// </summary>
        private void VersesComboFocusTimer_Tick(object sender, System.EventArgs e)
        {
            VersesComboFocusTimer.Stop();
            if (this.versesCombo.CanFocus && (recForm == null || !recForm.ContainsFocus) && !(g_song != null && g_song.AugmentedTitle.EndsWith("(PowerPoint)") && cbPptFullControls.Checked)) this.versesCombo.Focus();
        }

        private void controlsPanelSizeChanged(object sender, System.EventArgs e)
        {
            if (g_landscapeMode) {
                ProjectionButton.Visible = true;
                mtgSongsLabel.Left = 5;
                songsCombo.Left = 5;
                // In landscape, the song list takes 2/5 of the panel minus 10, and the preview
                // takes the rest at 16:9. A panel of 1000 gives a list of 390 and a preview of 600
                // by 337.
                songsCombo.Width = this.controlsPanel.Width * 2 / 5 - 10;
                songsCombo.Height = this.controlsPanel.Bottom - songsCombo.Top;

                previewBrowser.Left = songsCombo.Right + 5;
                previewBrowser.Top = songsCombo.Top;
                previewBrowser.Width = this.controlsPanel.Width - songsCombo.Width - 10;
                previewBrowser.Height = previewBrowser.Width * 9 / 16;

                // The video panel covers the preview exactly, so either one shows in the same
                // place.
                mediaPreviewBrowser.VideoPanel.Left = previewBrowser.Left;
                mediaPreviewBrowser.VideoPanel.Top = previewBrowser.Top;
                mediaPreviewBrowser.VideoPanel.Width = previewBrowser.Width;
                mediaPreviewBrowser.VideoPanel.Height = previewBrowser.Height;

                databaseSongsCombo.Left = dbSongsLabel.Right + 7;
                databaseSongsCombo.Width = this.controlsPanel.Width * 75 / 100;
                button_addSongToMeeting.Left = databaseSongsCombo.Right + 7;
                button_addSongToMeeting.Width = this.controlsPanel.Width - databaseSongsCombo.Right - 10;


                bibleControls.Left = songsCombo.Right + 5;
                bibleControls.Top = previewBrowser.Bottom + 10;

                mediaControls.Left = songsCombo.Right + 5;
                mediaControls.Top = previewBrowser.Bottom + 5;
                mediaControls.Width = this.controlsPanel.Width - songsCombo.Right - 15;
                mediaControls.Height = playButton.Height + mediaTrackbar.Height;

                mediaTrackbar.Left = lbElapsedTime.Right + 5;
                mediaTrackbar.Width = mediaControls.Width - lbElapsedTime.Width - lbTotalTime.Width - 10;

                lbTotalTime.Left = mediaTrackbar.Right + 5;
                lbTotalTime.Top = mediaTrackbar.Top + 5;
                lbElapsedTime.Top = mediaTrackbar.Top + 5;

                songControls.Left = songsCombo.Right + 5;
                songControls.Top = previewBrowser.Bottom + 10;

                slideshowControls.Left = songsCombo.Right + 5;
                slideshowControls.Top = previewBrowser.Bottom + 10;

                youTubeControls.Left = songsCombo.Right + 5;
                youTubeControls.Top = previewBrowser.Bottom + 10;

                powerPointControls.Left = songsCombo.Right + 5;
                powerPointControls.Top = previewBrowser.Bottom + 10;

                gbSongParts.Left = songsCombo.Right + 5;
                gbSongParts.Width = this.controlsPanel.Width - songsCombo.Right - 15;
                gbSongParts.Top = mediaControls.Bottom + 5;
                gbSongParts.Height = 15 * this.controlsPanel.Height / 100;

                bibleSearchCombo.Top = this.controlsPanel.Bottom - this.bibleSearchCombo.Height  - 5;
                bibleSearchCombo.Left = songsCombo.Right + 5;
                // Leaves 150 pixels plus a margin for the version combo to its right.
                bibleSearchCombo.Width = this.controlsPanel.Width - songsCombo.Right - 150 - 10;

                bibleVersionCombo.Top = this.bibleSearchCombo.Top;
                bibleVersionCombo.Left =bibleSearchCombo.Right + 5;
                bibleVersionCombo.Width = this.controlsPanel.Right - this.bibleSearchCombo.Right - 15;
                // Placed bottom-up: each Top depends on the control placed just before it, so the
                // order matters.
                bibleSearchLabel.Top = this.bibleSearchCombo.Top - this.bibleSearchLabel.Height - 5;
                bibleSearchLabel.Left = songsCombo.Right + 5;

                randomMessage.Top = this.bibleSearchLabel.Top - this.randomMessage.Height - 10;
                randomMessage.Left = this.bibleSearchLabel.Left;
                randomMessage.Width = this.controlsPanel.Width - songsCombo.Right - 15;

                randomMessageLabel.Top = this.randomMessage.Top - this.randomMessageLabel.Height - 5;
                randomMessageLabel.Left = this.randomMessage.Left;

                youtubeBrowseButton2.Visible = true;
                slideshowBrowseButton2.Visible = true;
                videoBrowseButton2.Visible = true;
                powerpointBrowseButton2.Visible = true;

                this.splitContainer2.SplitterDistance = this.Width * 4 / 9;

            }

            else {


            }

            try {
                // SplitterDistance throws when out of range, for example on a very small form; the
                // old value is then kept.
                this.splitContainer1.SplitterDistance = this.backButton.Height;
            }
            catch {
            }

            // The about button is right-aligned, using a third of its width as the margin; a width
            // of 90 gives Left = Width - 120. The help button sits one button width plus 5 further
            // left.
            this.aboutButton.Left = (this.Width - aboutButton.Width * 4 / 3);
            this.helpButton.Left = this.aboutButton.Left - this.aboutButton.Width - 5;
        }



        private void SystemEvents_DisplaySettingsChanged(object sender, System.EventArgs e)
        {
            // The projection window is rebuilt or removed to match whether a projection screen
            // still exists after the display change.
            if (Helper.ProjectionScreen == null) {
                DestroyProjectionScreen();
            }
            else
            {
                CreateProjectionScreen();
            }
        }


        private void VersesCombo_GotFocus(object sender, System.EventArgs e)
        {
        }

        private void DatabaseSongsCombo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            System.String st = (sender as System.Windows.Forms.ComboBox).Text;


            // Arrow keys move within the open list and must not rebuild it.
            if (e.KeyData == System.Windows.Forms.Keys.Down ||
                e.KeyData == System.Windows.Forms.Keys.Up
                ) {
                return;
            }

            if (e.KeyData == System.Windows.Forms.Keys.Return) {
                databaseSongsCombo.DroppedDown = false;         // close drop down
                button_addSongToMeeting.PerformClick();         // add song
            }
            else if ((e.Control) && e.KeyCode == System.Windows.Forms.Keys.D) {           // Control+d
                // Ctrl+D deletes the song named in the box from the database.
                DeleteSongFromDatabase(databaseSongsCombo.Text);
            }
            else {
                databaseSongsCombo.DroppedDown = false;

                // build list containing st plus all matching
                System.Collections.Generic.List<System.String> list = new System.Collections.Generic.List<System.String>();
                // The typed text stays first, so rebinding does not replace it. Songs equal to it,
                // ignoring case, are skipped to avoid a duplicate, and songs containing it are
                // added.
                list.Add(st);

                foreach (System.String song in g_SongsInDatabase) {
                    if (song.ToLower().Equals(st.ToLower())) {
                    }
                    else
                    if (song.ToLower().Contains(st.ToLower())) {
                        list.Add(song);
                    }
                }

                databaseSongsCombo.DataSource = new System.Windows.Forms.BindingSource(list, null);
                databaseSongsCombo.DroppedDown = true;
                // Moves the caret to the end so typing continues after the text.
                databaseSongsCombo.SelectionStart = databaseSongsCombo.Text.Length;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }

                private void FormActivated(object sender, System.EventArgs e)
        {

        }
    }
}
