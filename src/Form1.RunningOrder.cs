/*
 * Manages the meeting's running order and sends the selected item to the preview and projection
 * screens. g_songs maps each running-order title to its Song, songsCombo lists the same titles,
 * g_song is the selected item and currentDisplayItem is the index of the selected part in its
 * ItemKeys. Choosing a title binds versesCombo to that item's parts. Choosing a part renders it
 * through ShowItemPreview, and Return or the send path puts it on the projection screen.
 * ShowItemPreview and ShowItemProjection choose a renderer by the suffix at the end of
 * AugmentedTitle, such as "(Bible)" or "(Video)". Changes to the running order are persisted
 * through SaveCurrentSongList, and font sizes go into application settings that are saved when the
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.VisualBasic.FileIO;
using System.Globalization;
using SimpleLogger;
using System.Drawing;
using System.Web;
using System.Resources;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace TorlaNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Handles shortcut keys while the parts list has focus, and only when a current item with
        /// at least one part exists. The branches are tested in order and at most one runs, so
        /// earlier branches take precedence. For example, PageDown goes to the PowerPoint
        /// presentation when objPres is set and only otherwise scrolls the Bible screen. A key that
        /// matches no named branch falls through to the digit handler at the end.
        /// </summary>
        private void versesCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (g_song != null && g_song.ItemKeys.Count() > 0)
            {
                // Subtract and Add act as shortcuts for the font shrink and grow buttons. Setting
                // e.Handled keeps the list box from also processing these keys.
                if (e.KeyData == Keys.Subtract)
                {
                    fontShrinkButton.PerformClick();
                    e.Handled = true;
                }
                else
                    if (e.KeyData == Keys.Add)
                    {
                        fontGrowButton.PerformClick();
                        e.Handled = true;
                    }
                    else
                        if (e.KeyData == Keys.Multiply)
                        {
                            // Multiply toggles fade to blank and then starts
                            // VersesComboFocusTimer. The preview and projection paths start the
                            // same timer after they render.
                            button_FadeToBlank.PerformClick();
                            e.Handled = true;
                            VersesComboFocusTimer.Start();
                        }
                        else
                            if(e.KeyData == Keys.Return)
                            {
                                // Return projects the selection. A blue send button means
                                // songsCombo_SelectedIndexChanged has just loaded a new item, so
                                // the whole item goes out through SendSongToMainScreen. Otherwise
                                // only the slide at currentDisplayItem is shown on the projection
                                // screen. Return is not marked handled.
                                if (Helper.ProjectionScreen == null)
                                    MessageBox.Show("Connect a projector or second screen");
                                else
                                {
                                    if (button_SendToMainScreen.BackColor == Color.Blue)
                                    {
                                        SendSongToMainScreen();
                                    }
                                    else
                                    {
                                        BibleProjectionScreen.GotoSlide(currentDisplayItem);
                                    }
                                }
                            }
                            else
                                if (e.KeyData == Keys.NumPad0)
                                {
                                    // NumPad0 moves to the previous running-order entry and wraps
                                    // around. With three entries, index 0 goes to 2, and -1
                                    // (nothing selected) also goes to the last entry. Changing
                                    // SelectedIndex raises songsCombo_SelectedIndexChanged, which
                                    // loads the newly chosen item.
                                    if (songsCombo.SelectedIndex > 0)
                                        songsCombo.SelectedIndex--;
                                    else
                                        songsCombo.SelectedIndex = songsCombo.Items.Count - 1;
                                    e.Handled = true;
                                }
                                else
                                    if (e.KeyData == Keys.Decimal)
                                    {
                                        // Decimal moves to the next entry and wraps around. With
                                        // three entries, index 2 goes back to 0.
                                        if (songsCombo.SelectedIndex < (songsCombo.Items.Count - 1))
                                            songsCombo.SelectedIndex++;
                                        else
                                            songsCombo.SelectedIndex = 0;
                                        e.Handled = true;
                                    }
                                    else
                                        if (e.KeyData == Keys.S)
                                        {
                                            // S clears the database search text and moves focus to
                                            // that box. Unlike the other letter shortcuts, it
                                            // leaves e.Handled false.
                                            databaseSongsCombo.Text = "";
                                            databaseSongsCombo.Focus();
                                        }
                                        else
                                            if (e.KeyData == Keys.V)
                                            {
                                                // V, Y, C, E and F are single-key shortcuts that
                                                // click the video browse, YouTube browse, create,
                                                // edit and find buttons. Each one is then marked
                                                // handled.
                                                videoBrowseButton.PerformClick();
                                                e.Handled = true;
                                            }
                                            else
                                                if (e.KeyData == Keys.Y)
                                                {
                                                    youtubeBrowseButton.PerformClick();
                                                    e.Handled = true;
                                                }
                                                else
                                                    if (e.KeyData == Keys.C)
                                                    {
                                                        createSongButton.PerformClick();
                                                        e.Handled = true;
                                                    }
                                                    else
                                                        if (e.KeyData == Keys.E)
                                                        {
                                                            editSongButton.PerformClick();
                                                            e.Handled = true;
                                                        }
                                                        else
                                                            if (e.KeyData == Keys.F)
                                                            {
                                                                findSongButton.PerformClick();
                                                                e.Handled = true;
                                                            }
                                                            else
                                                                if (e.Control && e.KeyCode == Keys.D)
                                                                {
                                                                    // Ctrl+D deletes the song from the database and, when
                                                                    // that is confirmed, also removes it from the running
                                                                    // order. The method returns early so that no later
                                                                    // branch also handles the key.
                                                                    string title = songsCombo.SelectedItem as string;
                                                                    // The selected running-order entry is the same
                                                                    // string that DeleteSongFromDatabase matches against
                                                                    // AugmentedTitle. removeSongFromMeeting_click then
                                                                    // drops that same entry from g_songs and songsCombo.
                                                                    if (DeleteSongFromDatabase(title))
                                                                        removeSongFromMeeting_click(null, null);
                                                                    return;
                                                                }
                                                                else
                                                                if(e.KeyData == Keys.Delete)
                                                                {
                                                                    // Delete removes the item from the meeting only, not
                                                                    // from the database. For a slideshow, the user is
                                                                    // asked whether to remove the whole slideshow or
                                                                    // only the selected slide. Any other kind of item is
                                                                    // removed whole, without asking.
                                                                    if (g_song.AugmentedTitle.EndsWith("(Slideshow)"))
                                                                    {
                                                                        DialogResult dlgRes = MessageBox.Show("Delete entire slideshow?\r\n(Click 'No' to delete current slide only)", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                                        if (dlgRes == System.Windows.Forms.DialogResult.Yes)
                                                                        {
                                                                            removeSongFromMeeting_click(null, null);
                                                                        }
                                                                        else
                                                                        {
                                                                            // Removing one slide deletes its key from ItemKeys
                                                                            // and its entry from Items under the same string, so
                                                                            // the two stay in step. Calling the selection
                                                                            // handler again rebinds versesCombo to the shortened
                                                                            // key list and resets currentDisplayItem to 0.
                                                                            g_song.ItemKeys.Remove(versesCombo.SelectedItem.ToString());
                                                                            g_song.Items.Remove(versesCombo.SelectedItem.ToString());
                                                                            SaveCurrentSongList();
                                                                            songsCombo_SelectedIndexChanged(null, null);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        removeSongFromMeeting_click(null, null);
                                                                    }
                                                                    
                                                                }
                                                                    else
                                                                    if (objPres != null && e.KeyData == Keys.Next)
                                                                    {
                                                                        // PageDown and PageUp go to the open PowerPoint
                                                                        // presentation first. These two branches do not set
                                                                        // e.Handled.
                                                                        nextPptSlide_click(null, null);
                                                                    }
                                                                    else
                                                                        if (objPres != null && e.KeyData == Keys.Prior)
                                                                        {
                                                                            previousPptSlide_click(null, null);
                                                                        }
                                                                        else
                                                                            if (BibleProjectionScreen.OnProjectionScreen && e.KeyData == Keys.Next)
                                                                            {
                                                                                // When the Bible screen is on the projection screen,
                                                                                // PageDown and PageUp scroll it and are marked
                                                                                // handled. The Down and Up branches below scroll the
                                                                                // same way but leave the key unhandled, so the list
                                                                                // box still receives arrow keys.
                                                                                BibleProjectionScreen.ScrollDown();
                                                                                e.Handled = true;
                                                                            }
                                                                            else
                                                                                if (BibleProjectionScreen.OnProjectionScreen && e.KeyData == Keys.Prior)
                                                                                {
                                                                                    BibleProjectionScreen.ScrollUp();
                                                                                    e.Handled = true;
                                                                                }
                                                                                else
                                                                                    if (BibleProjectionScreen.OnProjectionScreen && e.KeyData == Keys.Down)
                                                                                    {
                                                                                        BibleProjectionScreen.ScrollDown();
                                                                                    }
                                                                                    else
                                                                                        if (BibleProjectionScreen.OnProjectionScreen && e.KeyData == Keys.Up)
                                                                                        {
                                                                                            BibleProjectionScreen.ScrollUp();
                                                                                        }
                                                                                        else
                                                                                        {
                                        // Any other key is read as a part number. Top-row digits
                                        // D0–D9 have key values 48–57 and numpad digits have
                                        // 96–105, so D3 (51) gives 3 and NumPad2 (98) gives 2.
                                        // Letters above D9, such as A (65), give 65 − 96 = −31 and
                                        // are ignored by the range check below.
                                        int index = 0;
                                        if (e.KeyValue <= (int)Keys.D9)
                                            index = e.KeyValue - (int)Keys.D0;
                                        else
                                            index = e.KeyValue - (int)Keys.NumPad0;

                                        // Only numbers from 1 up to the part count select a part.
                                        // With four parts, 0 and 5 do nothing, and 2 selects index
                                        // 1.
                                        if (index > 0 && (g_song.ItemKeys.Count() >= index))
                                        {
                                            // Setting SelectedIndex raises
                                            // versesCombo_SelectedIndexChanged, which sets
                                            // currentDisplayItem again and refreshes the preview,
                                            // unless g_processingSong or movingSong is set.
                                            currentDisplayItem = index - 1;
                                            versesCombo.SelectedIndex = index - 1;
                                            e.Handled = true;
                                        }
                                    }
            }

        }

        /// <summary>
        /// Return in the Bible search box works in two steps. If a book was just picked from the
        /// list (g_bibleBookChanged), the first Return only appends a space and moves the caret to
        /// the end. The next Return runs the lookup.
        /// </summary>
        private void bibleSearchCombo_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyData == Keys.Return)
            {
                try
                {
                    if (g_bibleBookChanged)
                    {
                        g_bibleBookChanged = false;
                        bibleSearchCombo.SelectedText += " ";
                        SendKeys.Send("{END}");
                    }
                    else
                    {
                        // The reference is normalised before lookup: ';' and '.' become ':', and
                        // the text is lowercased and then title-cased. For example, "john 3.16"
                        // becomes "John 3:16", and "1 cor 13;4" becomes "1 Cor 13:4".
                        string searchText = bibleSearchCombo.Text.Trim().Replace(";", ":").Replace(".", ":");
                        searchText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(searchText.ToLower());
                        Song song = BibleSearch.BibleLookupWeb(searchText, bibleVersionCombo.Text);
                        // A result is added to the meeting only when its Author is "God". It is
                        // keyed by AugmentedTitle in both g_songs and songsCombo, and an existing
                        // entry under the same title is not added twice.
                        if((song.Author != null) && song.Author.Equals("God"))
                        {
                            if (!g_songs.ContainsKey(song.AugmentedTitle))
                                g_songs.Add(song.AugmentedTitle, song);
                            if (!songsCombo.Items.Contains(song.AugmentedTitle))
                                songsCombo.Items.Add(song.AugmentedTitle);
                            SaveCurrentSongList();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the lookup or from saving is logged here and not
                    // rethrown, so the key event ends normally.
                    SimpleLog.Error(ex.Message, true);
                }
            }
            else
                if(e.KeyData ==Keys.Down)
                {
                    // Down, Up, PageDown and PageUp are marked handled on key up and have no other
                    // effect here.
                    e.Handled = true;
                }
                else
                    if(e.KeyData ==Keys.Up)
                    {
                        e.Handled = true;
                    }
                    else
                        if (e.KeyData == Keys.Next)
                        {
                            e.Handled = true;
                        }
                        else
                            if (e.KeyData == Keys.Prior)
                            {
                                e.Handled = true;
                            }
        }

        private void BibleSearchCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag is consumed by the next Return in bibleSearchCombo_KeyUp, which then
            // completes the book name instead of searching.
            g_bibleBookChanged = true;
        }

        /// <summary>
        /// Closing runs in a fixed order. Font sizes are saved first, then the user may cancel to
        /// save the recording, then the projection screen and any PowerPoint presentation are
        /// closed, and finally the licence is released.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sizes are written with the invariant culture so the decimal separator is always '.'.
            // For example, 1.5 is stored as "1.5" even under a culture that would write "1,5",
            // which keeps the value valid when it is placed into the em font sizes in the
            // generated HTML.
            Properties.Settings.Default.PreviewScreenFontSize = m_previewfontSize.ToString(CultureInfo.InvariantCulture);
            Properties.Settings.Default.ProjectionScreenFontSize = m_projectionfontSize.ToString(CultureInfo.InvariantCulture);
            Properties.Settings.Default.PreviewScreenBibleFontSize = m_fontSizeBiblePreview.ToString(CultureInfo.InvariantCulture);
            Properties.Settings.Default.ProjectionScreenBibleFontSize = m_fontSizeBibleProjection.ToString(CultureInfo.InvariantCulture);
            Properties.Settings.Default.Save();

            if (!AudioRecorder.IsSaved)
            {
                DialogResult dlgRes = MessageBox.Show("Do you want to save the recording?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgRes == System.Windows.Forms.DialogResult.Yes)
                {
                    // Answering Yes cancels the close and starts the recording save through
                    // recordButton_click. The early return leaves the projection screen,
                    // presentation and licence untouched. Answering No lets the close continue and
                    // the recording is not saved.
                    e.Cancel = true;
                    recordButton_click(null, null);
                    return;
                }
            }

            this.DestroyProjectionScreen();
            
            // Errors from closing the presentation are swallowed so the remaining shutdown steps
            // still run.
            try
            {
                if(objPres != null)
                {
                    objPres.Close();
                    objPres = null;
                }
            }
            catch (Exception)
            { }

            // The licence is released only when the connection check succeeds. Offline, this step
            // is skipped.
            if (Helper.CheckForInternetConnection())
                LicenceHandler.ReleaseLicence();
        }

        /// <summary>
        /// Adds one PowerPoint item per chosen file. Each item has a single placeholder part named
        /// "PowerPoint" with no lines, so Items.Count() is 1 and the preview and projection paths
        /// will handle it. The file path goes into Background as a copy made in the temp folder.
        /// </summary>
        private void powerpointBrowseButton_click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Choose one or more PowerPoint file(s)";
            ofd.InitialDirectory = Properties.Settings.Default.PowerPointFilesPath;
            ofd.Filter = "PowerPoint Files | *.ppt; *.pptx; *.pps; *.ppsx; *.pptm";
            ofd.FilterIndex = 2;
            ofd.DereferenceLinks = true;
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // FileName is the first selected file, so its folder becomes the next starting
                // folder. The setting is written to disk by Settings.Save in Form1_FormClosing.
                Properties.Settings.Default.PowerPointFilesPath = Path.GetDirectoryName(ofd.FileName);
                foreach (string ppt in ofd.FileNames)
                {
                    Song song = new Song();
                    song.Author = "Unknown";
                    song.Title = Path.GetFileName(ppt);
                    song.AugmentedTitle = song.Title + " (PowerPoint)";
                    song.Copyright = "";
                    song.Background = Helper.CopyFileToTemp(ppt);
                    song.Items = new Dictionary<string, List<string>>();
                    song.Items.Add("PowerPoint", new List<string>());
                    song.ItemKeys = new List<string>();
                    song.ItemKeys.Add("PowerPoint");

                    // Entries are keyed by the bare file name, while AugmentedTitle carries the "
                    // (PowerPoint)" suffix that ShowItemPreview and ShowItemProjection test on
                    // g_song. A second file with an existing name is skipped.
                    if (!g_songs.ContainsKey(song.Title))
                        g_songs.Add(song.Title, song);
                    if (!songsCombo.Items.Contains(song.Title))
                        songsCombo.Items.Add(song.Title);
                }

                Helper.MayRemoveUsbStick(ofd.FileNames[0]);

                SaveCurrentSongList();
            }
            // The dialog is disposed whether or not a file was chosen, and focus returns to the
            // parts list.
            ofd.Dispose();
            versesCombo.Focus();
        }

        /// <summary>
        /// Removes the selected entry from the meeting, meaning both g_songs and songsCombo, and
        /// then selects a neighbour so the running order keeps a current item.
        /// </summary>
        private void removeSongFromMeeting_click(object sender, EventArgs e)
        {
            int i = songsCombo.SelectedIndex;
            String title = songsCombo.SelectedItem as string;
            if (title != null)
            {
                g_songs.Remove(title);
                songsCombo.Items.Remove(title);
                // The entry now at the same index is reselected, or the previous one if the last
                // entry was removed. With three entries, removing index 0 selects the new index 0.
                // Removing index 2 leaves a count of 2, which is not greater than 2, so index 1 is
                // selected. Setting SelectedIndex raises songsCombo_SelectedIndexChanged, which
                // loads that item.
                if (g_songs.Count() > 0)
                {
                    songsCombo.Enabled = true;
                    if(songsCombo.Items.Count > i)
                        songsCombo.SelectedIndex = i;
                    else
                        songsCombo.SelectedIndex = i - 1;
                }
                else
                {
                    // The meeting is now empty, so the parts list is unbound and disabled and
                    // g_song is cleared. ShowItemPreview then draws its blank black page. The
                    // projection is cleared only when a projection screen exists, which avoids its
                    // "Connect a projector" message box.
                    versesCombo.DataSource = new BindingSource(null, null);
                    versesCombo.Enabled = false;
                    g_song = null;
                    ShowItemPreview();
                    if (Helper.ProjectionScreen != null)
                        ShowItemProjection();
                }

                // Saving runs after any removal, including the one that empties the list. A null
                // title (nothing selected) skips both the removal and the save.
                SaveCurrentSongList();
            }
            versesCombo.Focus();
        }

        /// <summary>
        /// Asks for confirmation and deletes the first database record whose AugmentedTitle equals
        /// songTitle. It returns true on Yes even when no record matched, so callers treat the
        /// answer, not the deletion, as the result.
        /// </summary>
        private bool DeleteSongFromDatabase(string songTitle)
        {
            string msg = "Delete '" + songTitle + "' from the database?";
            DialogResult dlgRes;
            // The temporary TopMost owner form keeps the message box above other windows. Button2
            // makes No the default answer, and the owner form is disposed right after the box
            // closes.
            using (Form owner = new Form() { TopMost = true })
                dlgRes = MessageBox.Show(owner, msg, "Delete song?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (dlgRes == DialogResult.Yes)
            {
                using (LiteDB.LiteDatabase db = new LiteDB.LiteDatabase(songDb))
                {
                    // Get a collection (or create, if doesn't exist)
                    var col = db.GetCollection<Song>("songs");
                    col.EnsureIndex(x => x.Title);
                    List<Song> songs = col.Find(x => x.AugmentedTitle.Equals(songTitle)).ToList();
                    if (songs.Count() > 0)
                    {
                        Song song = songs[0];
                        col.Delete(song.Id);
                    }
                }
                // After a deletion, the list of database titles is rebuilt and rebound, so the
                // search box no longer offers the deleted song.
                g_SongsInDatabase = new List<string>(ListSongsInDatabase());
                databaseSongsCombo.DataSource = new BindingSource(g_SongsInDatabase, null);
            }
            return dlgRes == DialogResult.Yes;
        }

        /// <summary>
        /// Adds the database song whose AugmentedTitle exactly equals the search box text. Only the
        /// first match is used, and if nothing matches, only the save runs. When no item was
        /// current, the added song becomes g_song, but versesCombo is bound only when
        /// songsCombo_SelectedIndexChanged runs.
        /// </summary>
        private void addSongToMeeting_click(object sender, EventArgs e)
        {
            String songTitle = databaseSongsCombo.Text;
            using (LiteDB.LiteDatabase db = new LiteDB.LiteDatabase(songDb))
            {
                // Get a collection (or create, if doesn't exist)
                var col = db.GetCollection<Song>("songs");
                col.EnsureIndex(x => x.Title);
                List<Song> songs = col.Find(x => x.AugmentedTitle.Equals(songTitle)).ToList();
                if (songs.Count() > 0)
                {
                    Song song = songs[0];
                    if(!g_songs.ContainsKey(songTitle))
                        g_songs.Add(songTitle, song);
                    if(!songsCombo.Items.Contains(songTitle))
                        songsCombo.Items.Add(songTitle);
                    if (g_song == null)
                        g_song = g_songs[songTitle];
                }
            }

            SaveCurrentSongList();
            versesCombo.Focus();
        }

        /// <summary>
        /// Loads the chosen running-order item. The handler is ignored while g_processingSong or
        /// m_refreshMeetingSongs is set, so changes made during those operations do not reload it.
        /// </summary>
        private void songsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!g_processingSong && !m_refreshMeetingSongs)
            {
                if (songsCombo.SelectedItem != null)
                {
                    String title = songsCombo.SelectedItem as string;
                    g_song = g_songs[title];
                    // versesCombo is bound directly to the item's ItemKeys list. Part names are
                    // therefore the list entries, and their order is the display order that
                    // currentDisplayItem indexes.
                    versesCombo.DataSource = new BindingSource(g_song.ItemKeys, null);
                    versesCombo.Enabled = true;
                    if (versesCombo.Items.Count > 0)
                    {
                        currentDisplayItem = 0;
                        versesCombo.SelectedItem = 0;
                        // Turning the send button blue marks a freshly loaded item. The Return
                        // handler reads this colour to decide between sending the whole item and
                        // moving to a slide.
                        button_SendToMainScreen.BackColor = Color.Blue;
                        button_SendToMainScreen.ForeColor = Color.White;
                    }
                }
            }
        }

        private void noBackgroundCheckBox_changed(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // The checkbox state is stored in noBackground and both screens are redrawn.
            // ShowItemProjection shows a message box instead when no projection screen is
            // connected.
            noBackground = cb.Checked;
            ShowItemPreview();
            ShowItemProjection();

            return;
        }

        private void ShowProjectionScreenTimer_tick(object sender, EventArgs e)
        {
            // Stopping the timer on its first tick makes each Start produce exactly one projection
            // refresh.
            ShowProjectionScreenTimer.Stop();
            ShowItemProjection();
            
        }

        /// <summary>
        /// Increases the font by 0.1, which the HTML uses as em. For example, 1.0 becomes 1.1.
        /// g_showingBible chooses between the Bible and song sizes, and whether the Bible screen is
        /// on the projection screen chooses between the projection and preview sizes, giving four
        /// separate values. When BibleProjectionScreen is null, nothing changes.
        /// </summary>
        private void fontGrowButton_click(object sender, EventArgs e)
        {
            if (g_showingBible)
            {
                if (BibleProjectionScreen != null)
                {
                    if (BibleProjectionScreen.OnProjectionScreen)
                    {
                        // The setting is updated in memory right away, so a crash before
                        // Form1_FormClosing loses only the disk save. Because the value is a
                        // binary double, repeated steps can accumulate, e.g. 1.1 + 0.1 is written
                        // as "1.2000000000000002".
                        m_fontSizeBibleProjection += 0.1;
                        Properties.Settings.Default.ProjectionScreenBibleFontSize = m_fontSizeBibleProjection.ToString(CultureInfo.InvariantCulture);
                        ShowBibleReferenceProjection();
                    }
                    else
                    {
                        m_fontSizeBiblePreview += 0.1;
                        Properties.Settings.Default.PreviewScreenBibleFontSize = m_fontSizeBiblePreview.ToString(CultureInfo.InvariantCulture);
                        ShowBibleReferencePreview();
                    }
                }
            }
            else
            {
                if (BibleProjectionScreen != null)
                {
                    if (BibleProjectionScreen.OnProjectionScreen)
                    {
                        m_projectionfontSize += 0.1;
                        Properties.Settings.Default.ProjectionScreenFontSize = m_projectionfontSize.ToString(CultureInfo.InvariantCulture);
                        ShowItemProjection();
                    }
                    else
                    {
                        m_previewfontSize += 0.1;
                        Properties.Settings.Default.PreviewScreenFontSize = m_previewfontSize.ToString(CultureInfo.InvariantCulture);
                        ShowItemPreview();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors fontGrowButton_click but subtracts 0.1 from the same one of four sizes, chosen
        /// by the same two conditions, and redraws the same screen.
        /// </summary>
        private void fontShrinkButton_click(object sender, EventArgs e)
        {
            if (g_showingBible)
            {
                if (BibleProjectionScreen != null)
                {
                    if (BibleProjectionScreen.OnProjectionScreen)
                    {
                        m_fontSizeBibleProjection -= 0.1;
                        Properties.Settings.Default.ProjectionScreenBibleFontSize = m_fontSizeBibleProjection.ToString(CultureInfo.InvariantCulture);
                        ShowBibleReferenceProjection();
                    }
                    else
                    {
                        m_fontSizeBiblePreview -= 0.1;
                        Properties.Settings.Default.PreviewScreenBibleFontSize = m_fontSizeBiblePreview.ToString(CultureInfo.InvariantCulture);
                        ShowBibleReferencePreview();
                    }
                }
            }
            else
            {
                if (BibleProjectionScreen != null)
                {
                    if (BibleProjectionScreen.OnProjectionScreen)
                    {
                        m_projectionfontSize -= 0.1;
                        Properties.Settings.Default.ProjectionScreenFontSize = m_projectionfontSize.ToString(CultureInfo.InvariantCulture);
                        ShowItemProjection();
                    }
                    else
                    {
                        m_previewfontSize -= 0.1;
                        Properties.Settings.Default.PreviewScreenFontSize = m_previewfontSize.ToString(CultureInfo.InvariantCulture);
                        ShowItemPreview();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds g_dyslexiaSongs from the running order, in songsCombo order. It keeps entries
        /// whose titles end with none of the six media suffixes and whose ChordsData is non-empty.
        /// A title missing from g_songs would make the indexer throw KeyNotFoundException, so the
        /// combo and the dictionary must be kept in step.
        /// </summary>
        private void updateDyslexiaSongs()
        {
            g_dyslexiaSongs.Clear();
            foreach (Object item in songsCombo.Items)
            {
                string itemStr = item.ToString();
                if (!itemStr.EndsWith("(Video)") &&
                    !itemStr.EndsWith("(YouTube)") &&
                    !itemStr.EndsWith("(Bible)") &&
                    !itemStr.EndsWith("(PowerPoint)") &&
                    !itemStr.EndsWith("(Slideshow)") &&
                    !itemStr.EndsWith("(Picture)"))
                {
                    Song song = g_songs[itemStr];
                    if (song.ChordsData != null && song.ChordsData.Length > 0)
                        if (g_dyslexiaSongs.ContainsKey(itemStr))
                            g_dyslexiaSongs[itemStr] = song;
                        else
                            g_dyslexiaSongs.Add(itemStr, song);
                }
            }
        }
        /// <summary>
        /// Refreshes the chord-song collection and builds a PerformForm from it, stored in pf. When
        /// no song has chords, a message box is shown instead.
        /// </summary>
        private void DyslexiaButton_click(object sender, EventArgs e)
        {
            updateDyslexiaSongs();
            if (g_dyslexiaSongs.Count > 0)
            {
                pf = new PerformForm(g_dyslexiaSongs);
            }
            else
            {
                MessageBox.Show("No chords info available.\nTry adding songs with chords to the meeting.");
            }
        }

        /// <summary>
        /// Toggles the words-only fade for the current item. Bible, slideshow and plain song items
        /// use BibleProjectionScreen.FadeToBackground. YouTube items fade only the screens whose
        /// Url equals the item's Background. Video, PowerPoint and picture items reset the flag, so
        /// the button stays at "Fade words".
        /// </summary>
        private void FadeToBackground_click(object sender, EventArgs e)
        {
            if (g_song == null)
                return;
            fadedToBackground = !fadedToBackground;

            if (g_song.AugmentedTitle.EndsWith("(Bible)") || 
                g_song.AugmentedTitle.EndsWith("(Slideshow)"))
            {
                BibleProjectionScreen.FadeToBackground(fadedToBackground);
            }
            else
                if (g_song.AugmentedTitle.EndsWith("(YouTube)"))
            {
                foreach (YouTubeForm ytScreen in YouTubeScreens)
                {
                    if (ytScreen.Url.ToString() == g_song.Background)
                    {
                        ytScreen.ToggleFade(fadedToBackground);
                    }
                }
            }
            else
                if (g_song.AugmentedTitle.EndsWith("(Video)") || 
                    g_song.AugmentedTitle.EndsWith("(PowerPoint)") || 
                    g_song.AugmentedTitle.EndsWith("(Picture)"))
            {
                fadedToBackground = false;
            }
            else
                    BibleProjectionScreen.FadeToBackground(fadedToBackground);



            // The button text and colour follow the final flag, shown in yellow while faded.
            if (fadedToBackground)
            {
                button_FadeToBackground.Text = "Unfade words";
                fadedToBackground = true;
                button_FadeToBackground.BackColor = Color.Yellow;
            }
            else
            {
                button_FadeToBackground.Text = "Fade words";
                fadedToBackground = false;
                button_FadeToBackground.BackColor = Color.AliceBlue;
            }
        }

        /// <summary>
        /// Toggles fade to blank for the current item. For Bible and slideshow items, any running
        /// slideshow and its timer are stopped before fading to black. For video and picture items,
        /// a false return from ToggleFade cancels the toggle, while a missing mediaDisplay leaves
        /// the flag toggled. Plain song items fade through FadeToBlack.
        /// </summary>
        private void FadeToBlank_click(object sender, EventArgs e)
        {
            if (g_song == null)
                return;
        fadedToBlank = !fadedToBlank;
            try
            {
                if (g_song.AugmentedTitle.EndsWith("(Bible)") || 
                    g_song.AugmentedTitle.EndsWith("(Slideshow)"))
                {
                    BibleProjectionScreen.StopSlideshow();
                    SlideshowTimer.Stop();
                    BibleProjectionScreen.FadeToBlack(fadedToBlank);
                }
                else
                    if (g_song.AugmentedTitle.EndsWith("(Video)") || 
                        g_song.AugmentedTitle.EndsWith("(Picture)"))
                {
                    if(mediaDisplay != null)
                        if (!mediaDisplay.ToggleFade(fadedToBlank))
                        {
                            fadedToBlank = false;
                        }
                }
                else
                    if (g_song.AugmentedTitle.EndsWith("(PowerPoint)"))
                {

                    // For PowerPoint, the flag is taken from the slideshow's actual state rather
                    // than from the toggle. A black screen is resumed and anything else is blacked
                    // out, and the PPT timer is stopped while the screen is black.
                    if (oSlideShowView.State == Microsoft.Office.Interop.PowerPoint.PpSlideShowState.ppSlideShowBlackScreen)
                    {
                        oSlideShowView.State = Microsoft.Office.Interop.PowerPoint.PpSlideShowState.ppSlideShowRunning;
                        fadedToBlank = false;
                    }
                    else
                    {
                        oSlideShowView.State = Microsoft.Office.Interop.PowerPoint.PpSlideShowState.ppSlideShowBlackScreen;
                        PptTimer.Stop();
                        fadedToBlank = true;
                    }
                }
                else
                            if (g_song.AugmentedTitle.EndsWith("(YouTube)"))
                {
                    foreach (YouTubeForm ytScreen  in YouTubeScreens)
                    {
                        if (ytScreen.Url.ToString() == g_song.Background)
                        {
                            ytScreen.ToggleFade(fadedToBlank);
                        }
                    }
                }
                else
                    BibleProjectionScreen.FadeToBlack(fadedToBlank);
            }
            catch (Exception ex)
            {
                // An exception is logged after the flag has already been toggled, so the button
                // below still shows the toggled state.
                SimpleLog.Error(ex.Message, true);
            }

            // While blank, the fade-words button is disabled. Unblanking resets fadedToBackground
            // and the fade-words button to their unfaded look. That reset touches only the flag
            // and the buttons; no call here restores the words fade on the screens.
            if (fadedToBlank)
            {
                button_FadeToBlank.Text = "Unfade item";
                button_FadeToBackground.Enabled = false;
                fadedToBlank = true;
                button_FadeToBlank.BackColor = Color.Yellow;

            }
            else
            {
                button_FadeToBlank.Text = "Fade to blank";
                button_FadeToBackground.Text = "Fade words";
                button_FadeToBackground.Enabled = true;
                fadedToBackground = false;
                fadedToBlank = false;
                button_FadeToBlank.BackColor = Color.AliceBlue;
                button_FadeToBackground.BackColor = Color.AliceBlue;
            }
        }

        /// <summary>
        /// A part selection only updates currentDisplayItem and the preview. The projection changes
        /// on Return or through the send button. Changes made while g_processingSong or movingSong
        /// is set are ignored.
        /// </summary>
        private void versesCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!g_processingSong && !movingSong)
            {
                ListBox lb = sender as ListBox;
                currentDisplayItem = lb.SelectedIndex;
                ShowItemPreview();
            }
        }

        private void SplitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
        }

        /// <summary>
        /// Passes every command key to the base form unchanged, so the shortcuts are handled in the
        /// KeyDown handlers instead.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Renders a message centred on a black preview page and clears g_showingBible. g_song must
        /// be non-null, because its Background is passed to the preview. The message is inserted
        /// into the HTML as is, so markup in it is rendered.
        /// </summary>
        private void ShowMessageOnPreviewScreen(string message)
        {
            g_showingBible = false;
            string html = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            html += " body { background-color: black;  overflow: hidden; } \r\n";
            // Vertical centring works by giving the container a line-height equal to its 95vh
            // height. The inline-block paragraph uses vertical-align: middle and resets its own
            // line-height to 1.2 so that wrapped lines stay close together.
            html += " .element { line-height: 95vh; height: 95vh; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: -1px -1px 0 #000, 1px -1px 0 #000, -1px 1px 0 #000,\t1px 1px 0 #000; } \r\n"; 
            html += " .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: " + m_previewfontSize.ToString(CultureInfo.InvariantCulture) + "em; margin-top: 0; margin-bottom: 0;} \r\n ";
            html += "</style>\r\n </head>\r\n <body>\r\n";
            html += "<div class=\"element\" >";
            html += "<p>" + message + "</p></div>";
            html += "\r\n";

            html += "</body></html>\r\n";

            previewBrowser.ShowOnPreviewScreen(html, g_song.Background);
        }
        
        
        private void ShowMessageOnProjectionScreen(string message)
        {
            g_showingBible = false;
            // The projection uses a pixel height taken from the preview browser: 90% for the first
            // part and 95% for the others. With a height of 600, that gives 540px or 570px.
            double pixels = (currentDisplayItem == 0) ? previewBrowser.Height * 0.9 : previewBrowser.Height * 0.95;
            string height = pixels.ToString(CultureInfo.InvariantCulture) + "px";

            string html = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            html += " body { background-color: black; } \r\n";
            html += " .element { line-height: " + height + "; height: " + height + "; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: -2px -2px 0 #000, 2px -2px 0 #000, -2px 2px 0 #000, 2px 2px 0 #000; } \r\n";
            html += " .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: " + m_previewfontSize.ToString(CultureInfo.InvariantCulture) + "em; margin-top: 0; margin-bottom: 0;} \r\n ";
            html += "</style>\r\n </head>\r\n <body>\r\n";
            html += "<div class=\"element\" >";
            html += "<p>" + message + "</p></div>";
            html += "\r\n";

            html += "</body></html>\r\n";

            // An empty background string is passed, so the projection message is shown on plain
            // black.
            BibleProjectionScreen.ShowOnProjectionScreen(html, "");
        }

        /// <summary>
        /// Renders g_song on the projection screen. It first hides every control panel and blanks
        /// the screen. If the item has parts, outputs belonging to other media kinds are shut down
        /// and the renderer is chosen by the title suffix. Without a projection screen, it only
        /// shows a message box.
        /// </summary>
        private void ShowItemProjection()
        {
            if (Helper.ProjectionScreen == null)
            {
                MessageBox.Show("Connect a projector or second screen");
            }
            else
            {
                mediaControls.Visible = false;
                songControls.Visible = false;
                slideshowControls.Visible = false;
                youTubeControls.Visible = false;
                powerPointControls.Visible = false;
                bibleControls.Visible = false;
                button_FadeToBackground.Visible = true;
                button_FadeToBlank.Visible = true;

                ShowMessageOnProjectionScreen("");

                if (g_song != null && g_song.Items.Count() > 0)
                {
                    if (!g_song.AugmentedTitle.EndsWith("(Video)"))
                    {
                        if (mediaDisplay != null)
                            mediaDisplay.HideScreen();
                    }

                    if (!g_song.AugmentedTitle.EndsWith("(YouTube)"))
                    {
                        YouTubeScreensHide(false);
                    }

                    try
                    {
                        // The field is cleared before Close is called, so objPres is already null
                        // even when Close throws. Errors from Close are swallowed.
                        if (objPres != null)
                        {
                            Microsoft.Office.Interop.PowerPoint.Presentation closing = objPres;
                            objPres = null;
                            PptTimer.Stop();
                            pptTransitionCounter.Text = "";
                            closing.Close();
                        }
                    }
                    catch (Exception)
                    { }

                    SlideshowTimer.Stop();
                    slideshowTransitionCounter.Text = "";


                    if (powerPoint != null && !powerPoint.HasExited)
                        powerPoint.CloseMainWindow();

                    // Suffixes are tested in this order, and any title ending in none of them is
                    // projected as a song. Every media kind hides the fade-words button, while
                    // Bible and song items keep it.
                    if (g_song.AugmentedTitle.EndsWith("(PowerPoint)"))
                    {
                        button_FadeToBackground.Visible = false;
                        powerPointControls.Visible = true;
                        ShowPowerPointProjection();
                        // After the PowerPoint show is started, the Bible projection screen is
                        // hidden.
                        BibleProjectionScreen.HideScreen();
                    }
                    else
                        if (g_song.AugmentedTitle.EndsWith("(YouTube)"))
                    {
                        button_FadeToBackground.Visible = false;
                        youTubeControls.Visible = true;
                        ShowYouTubeProjection();
                    }
                    else
                            if (g_song.AugmentedTitle.EndsWith("(Video)"))
                    {
                        button_FadeToBackground.Visible = false;
                        mediaControls.Visible = true;
                        ShowVideoProjection();
                    }
                    else
                                if (g_song.AugmentedTitle.EndsWith("(Slideshow)"))
                    {
                        button_FadeToBackground.Visible = false;
                        slideshowControls.Visible = true;
                        ShowSlideshowProjection2();
                    }
                    else if (g_song.AugmentedTitle.EndsWith("(Picture)"))
                        {
                         button_FadeToBackground.Visible = false;
                        ShowPictureProjection2();
                    }
                    else
                                    if (g_song.AugmentedTitle.EndsWith("(Bible)"))
                    {
                        bibleControls.Visible = true;
                        ShowBibleReferenceProjection();
                    }
                    else
                    {
                        songControls.Visible = true;
                        ShowSongProjection2();
                    }
                    VersesComboFocusTimer.Start();
                }
                else
                {
                    // An item with no parts, or no item at all, hides the media and YouTube
                    // outputs and leaves the blank message page shown.
                    if(mediaDisplay != null)
                        mediaDisplay.HideScreen();
                    YouTubeScreensHide(false);
                    ShowMessageOnProjectionScreen("");
                }
            }
        }

        /// <summary>
        /// Renders g_song on the preview screen. Outputs belonging to other kinds are hidden first,
        /// then a renderer is chosen by the same suffixes ShowItemProjection uses, and the parts
        /// group box is relabelled. The Bible and song branches leave g_showingBible unchanged
        /// here.
        /// </summary>
        private void ShowItemPreview()
        {
            if (g_song != null && g_song.Items.Count() > 0)
            {
                if (songFullPreview.webView21.Visible)
                    songFullPreview.webView21.Hide();
                if (!g_song.AugmentedTitle.EndsWith("(Video)"))
                    mediaPreviewBrowser.HideScreen();
                if(!g_song.AugmentedTitle.EndsWith("(PowerPoint)"))
                    cbPptFullControls.Visible = false;

                if (g_song.AugmentedTitle.EndsWith("(PowerPoint)"))
                {
                    g_showingBible = false;
                    gbSongParts.Text = "PowerPoint";
                    cbPptFullControls.Visible = true;
                    // The PowerPoint controls checkbox is checked when the PptPopout setting is
                    // on. It is placed 10 pixels to the right of the send button, level with its
                    // top.
                    if (Properties.Settings.Default.PptPopout)
                        cbPptFullControls.Checked = true;
                    cbPptFullControls.Left = button_SendToMainScreen.Right + 10;
                    cbPptFullControls.Top = button_SendToMainScreen.Top;
                    ShowPowerPointPreview();
                }
                else
                    if(g_song.AugmentedTitle.EndsWith("(Bible)"))
                {
                    gbSongParts.Text = "Bible reference";
                    ShowBibleReferencePreview();
                }
                else
                    if (g_song.AugmentedTitle.EndsWith("(Video)"))
                {
                    g_showingBible = false;
                    gbSongParts.Text = "Videos";
                    ShowVideoPreview2();
                }
                else
                        if (g_song.AugmentedTitle.EndsWith("(Slideshow)"))
                {
                    g_showingBible = false;
                    gbSongParts.Text = "Slides";
                    ShowSlideshowPreview();
                }
                else
                            if (g_song.AugmentedTitle.EndsWith("(YouTube)"))
                {
                    g_showingBible = false;
                    gbSongParts.Text = "Videos";
                    ShowYouTubePreview();
                }
                else
                    if (g_song.AugmentedTitle.EndsWith("(Picture)"))
                {
                    g_showingBible = false;
                    gbSongParts.Text = "Photo";
                    ShowPicturePreview();
                }
                else
                {
                    gbSongParts.Text = "Song parts";
                    ShowSongPreview();
                }
                VersesComboFocusTimer.Start();
            }
            else
            {
                // With no item or no parts, the preview shows an empty black page with no
                // background, and the media preview is hidden.
                songFullPreview.ShowSongInWorshipTeamBrowser(true);
                mediaPreviewBrowser.HideScreen();
                
                string html = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
                html += " body { background-color: black; } \r\n";
                html += "</style>\r\n </head>\r\n <body>\r\n";
                html += "</body></html>\r\n";

                previewBrowser.ShowOnPreviewScreen(html, "");
            }
        }
        /// <summary>
        /// Compares the lowercased text that AfterLast returns for "." against six image
        /// extensions. Lowercasing makes "JPG" and "jpg" match alike.
        /// </summary>
        internal bool IsImage(string img)
        {
            img = img.ToLower().AfterLast(".");
            switch (img)
            {
                case "jpg":
                case "jpeg":
                case "gif":
                case "webp":
                case "png":
                case "bmp":
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Accepts only the mp4 and webm extensions, compared in lowercase, so any other video
        /// format returns false.
        /// </summary>
        internal bool IsVideo(string img)
        {
            img = img.ToLower().AfterLast(".");
            switch (img)
            {
                case "mp4":
                case "webm":
                    return true;
                default:
                    return false;
            }

        }
    }
    
}
