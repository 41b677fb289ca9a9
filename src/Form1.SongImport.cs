using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LiteDB;
using NAudio.Wave;
using SimpleLogger;
using File = System.IO.File;

namespace TorlaNex
{
    public partial class Form1 : Form
    {
        #region private vars
        private static bool m_refreshMeetingSongs = false;
        internal static MediaPlayer3 mediaDisplay = new MediaPlayer3();
        internal static Song g_song = null;
        /// <summary>
        /// Songs currently loaded in the form, keyed by AugmentedTitle; SaveSongAndAddToMeeting
        /// replaces an entry with the same key rather than adding a second one.
        /// </summary>
        internal static Dictionary<string, Song> g_songs = new Dictionary<string, Song>();
        internal static Dictionary<string, Song> g_dyslexiaSongs = new Dictionary<string, Song>();
        /// <summary>
        /// LiteDB file that AddSongToDatabase opens for each save; its parent folder is created
        /// just before opening, since the file sits in a subfolder of the roaming application data
        /// directory.
        /// </summary>
        internal static string songDb = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaNex", "SongData2.db");
        internal static string tempDb = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaNex", "CurrentSongs.db");
        /// <summary>
        /// Set while AddSongToDatabase is working; a call that arrives while it is set returns
        /// without touching the database, so that song is kept only in memory.
        /// </summary>
        private static bool g_dbThreadRunning = false;
        /// <summary>
        /// Rebuilt from ListSongsInDatabase after each save and bound to databaseSongsCombo through
        /// a new BindingSource.
        /// </summary>
        internal static List<string> g_SongsInDatabase = new List<string>();
        private delegate void valueDelegate();
        #endregion

        #region Song Functions
        /// <summary>
        /// Picks a parser by marker text. Pages without the site marker are read only if they hold
        /// the wchord_wlabels script data. Site pages are tried as song-header, then 'Lyrics for'
        /// with song-viewer-part, then 'Chord Sheet for' with ChordSheetViewerContainer, and the
        /// first match wins. Each parser starts from 'Unknown'/'unknown' placeholders, collects
        /// ordered sections and hands the song to SaveSongAndAddToMeeting. A page that matches none
        /// of these is ignored.
        /// </summary>
        internal void ProcessDocument(string html)
        {
            try
            {
                // Cleared in the finally block, so it is reset on every exit, including the early
                // returns for a missing or short title and any exception.
                g_processingSong = true;
                string doc = html;

                if (!doc.Contains("SongSelect"))
                {
                    if (doc.Contains("wchord_wlabels"))
                    {
                        Song newSong = new Song();
                        newSong.ItemKeys = new List<string>();
                        newSong.Items = new Dictionary<string, List<string>>();
                        int start = 0;
                        int end = 0;
                        newSong.Id = 0;
                        newSong.Title = "";
                        newSong.AugmentedTitle = "";
                        newSong.Author = "Unknown";
                        newSong.CCLI = "unknown";
                        newSong.Copyright = "Unknown";
                        newSong.ChordsData = doDyslexiaMode(html);
                        bool titleAugmented = false;

                        // IndexOf returns -1 on a miss, and the test is greater than zero, so a
                        // tag at the very start also counts as missing. The substring runs from
                        // '<title' up to '</title', and the part after the first '/' becomes the
                        // title.
                        start = doc.IndexOf("<title");
                        if (start > 0)
                        {
                            end = doc.IndexOf("</title");
                            newSong.Title = doc.Substring(start, end - start);
                            newSong.Title = newSong.Title.AfterFirst("/").Trim();
                            // Titles under two characters are refused with a log entry and a
                            // message box, and nothing is saved.
                            if (newSong.Title.Length < 2)
                            {
                                SimpleLog.WarningFormat("Title tag found but title is too short '{0}.", newSong.Title);
                                MessageBox.Show("Title is too short to add to the database " + newSong.Title);
                                return;
                            }
                        }
                        else
                        {
                            SimpleLog.Warning("No title tag found.", true);
                            MessageBox.Show("No title found");
                            return;
                        }
                        start = doc.IndexOf("author=1");
                        if (start > 0)
                        {
                            end = doc.IndexOf("</a", start);
                            newSong.Author = doc.Substring(start, end - start);
                            newSong.Author = newSong.Author.AfterFirst(">").Trim();
                        }
                        start = doc.IndexOf("copyrightData");
                        if (start > 0)
                        {
                            end = doc.IndexOf("</", start);
                            newSong.Copyright = doc.Substring(start, end - start);
                            newSong.Copyright = newSong.Copyright.AfterFirst(">").Trim();
                        }
                        start = doc.IndexOf("wchord_wlabels");
                        // The lyric block is a quoted string literal ending in '<BR>";'. The
                        // search starts at the marker so that an earlier match is not taken. The
                        // text after the first quote is split on '<BR>', giving one entry per
                        // rendered line.
                        end = doc.IndexOf("<BR>\";",start);
                        var items = doc.Substring(start, end - start);
                        items = items.AfterFirst("\"");
                        var theLines = items.Split(new string[]{ "<BR>" }, StringSplitOptions.None).ToList();
                        if (theLines.Count() < 1) { }
                        else
                        {
                            string currentSection = "";
                            var currentList = new List<string>();
                            foreach (string line in theLines)
                            {
                                // Reference and chord lines are dropped. A label line closes the
                                // current section, but only when that section has lines, and
                                // starts a new one named by the text between the first '>' and the
                                // next '<'.
                                if (line.Contains("segment-reference") || line.Contains("chord-line")) { }
                                else if (line.Contains("segment-label"))
                                {
                                    if(currentList.Count() > 0)
                                    {
                                        // A repeated label gets "_1" appended, as in the later
                                        // branches.
                                        while (newSong.Items.ContainsKey(currentSection))
                                            currentSection += "_1";
                                        newSong.Items.Add(currentSection, currentList);
                                        newSong.ItemKeys.Add(currentSection);
                                        currentList = new List<string>();
                                    }
                                    currentSection = line.AfterFirst(">");
                                    currentSection = currentSection.BeforeFirst("<");
                                }
                                else
                                {
                                    // Lines before the first label have no section and are
                                    // dropped.
                                    if(currentSection.Length > 0)
                                    {
                                        // The text holds escapes as literal backslash sequences,
                                        // so these replace the six-character forms: a non-breaking
                                        // space becomes a space and curly single quotes become
                                        // plain apostrophes. After that, every remaining backslash
                                        // is removed.
                                        var theLine = line.Replace("\\u00a0", " ");
                                        theLine = theLine.Replace("\\u2018", "'");
                                        theLine = theLine.Replace("\\u2019", "'");
                                        theLine = theLine.Replace("\\", "");
                                        // Runs after backslash removal, so an escaped \" in the
                                        // literal ends up stored as &quot;.
                                        theLine = theLine.Replace("\"", "&quot;");
                                        // Strips the wrapping tag, collapses whitespace runs, then
                                        // removes hyphens that split syllables. E.g. 'A - ma-zing'
                                        // becomes 'Ama-zing' after the first replace and 'Amazing'
                                        // after the last one.
                                        theLine = theLine.AfterFirst(">");
                                        theLine = theLine.BeforeLast("<");
                                        theLine = Regex.Replace(theLine, @"\s+", " ");
                                        theLine = theLine.Replace(" - ", "");
                                        theLine = theLine.Replace("- ", "");
                                        theLine = theLine.Replace(" -", "");
                                        theLine = theLine.Replace("-", "");
                                        theLine = theLine.Trim();
                                        theLine = BibleSearch.ToBritishEnglish(theLine);
                                        // Lines starting with '[', '(repeat' or '|' are left out
                                        // of the section and cannot become the lyric part of the
                                        // title.
                                        if (theLine.StartsWith("[") || theLine.StartsWith("(repeat") || theLine.StartsWith("|")) { }
                                        else
                                        {
                                            currentList.Add(theLine);
                                            // titleAugmented becomes true after the first kept lyric
                                            // line, so only that line is used. E.g. Title "Amazing
                                            // Grace" with first line "Amazing grace, how sweet the
                                            // sound," gives "Amazing Grace (Amazing grace, how
                                            // sweet the sound)".
                                            if (!titleAugmented)
                                            {
                                                titleAugmented = true;
                                                newSong.AugmentedTitle = newSong.Title + " (" + theLine.Trim(new char[]{',', '.', '?', '!', ';', ':', '(', ')' }) + ")";
                                            }
                                        }
                                    }
                                }
                            }
                            // The last section is added even when its list is empty. A repeated
                            // label gets "_1" appended just like above.
                            while (newSong.Items.ContainsKey(currentSection))
                                currentSection += "_1";
                            newSong.Items.Add(currentSection, currentList);
                            newSong.ItemKeys.Add(currentSection);
                            // Any augmented title that was set is at least Title.Length + 3 long
                            // (title, space and two brackets), so this warns only when no lyric
                            // line was kept and AugmentedTitle is still empty. E.g. title 'Joy'
                            // with no lyrics gives 0 < 6 and warns, while 'Joy ()' is 6 long and
                            // does not.
                            if(newSong.AugmentedTitle.Length < newSong.Title.Length + 3)
                            {
                                SimpleLog.WarningFormat("Song augmented title is '{0}'.", newSong.AugmentedTitle);
                            }
                        }
                        // Called even when the page yielded nothing usable;
                        // SaveSongAndAddToMeeting refuses an empty title or a song with no
                        // sections.
                        SaveSongAndAddToMeeting(newSong);
                    }
                }
                else if (doc.Contains("SongSelect") && doc.Contains("song-header")) // CCLI without chords
                {
                    // Song-header layout: the block between the header marker and the licence line
                    // is flattened to one entry per block element and read from top to bottom.
                    Song newSong = new Song();
                    newSong.ItemKeys = new List<string>();
                    newSong.Items = new Dictionary<string, List<string>>();
                    int start = 0;
                    int end = 0;
                    newSong.Title = "";
                    newSong.AugmentedTitle = "";
                    newSong.Author = "Unknown";
                    newSong.CCLI = "unknown";
                    newSong.Copyright = "Unknown";

                    // song info
                    start = doc.IndexOf("song-header") + 13;
                    // Both spellings of the licence line are tried. If neither is present, end is
                    // -1, Substring throws and the catch logs it. The +13 on start skips the
                    // 11-character marker and two more characters.
                    end = doc.IndexOf("CCLI Licence No.");
                    if (end < 0)
                        end = doc.IndexOf("CCLI License #");
                    doc = doc.Substring(start, end - start);

                    // tidy up some things
                    do
                    {
                        // Each pass removes 19 characters from the next ' data-v-' occurrence,
                        // until none is found after index 0.
                        start = doc.IndexOf(" data-v-");
                        if (start > 0)
                            doc = doc.Remove(start, 19);
                    }
                    while (start > 0);

                    // Closing div, header and heading tags become newlines so that the later split
                    // yields one entry per block. Opening div and span tags and empty or
                    // lyric-section class attributes are removed.
                    doc = doc.Replace(" class=\"\"", "");
                    doc = doc.Replace(" class=\"lyric-section\"", "");
                    doc = doc.Replace("</div>", "\n");
                    doc = doc.Replace("</header><main>", "\n");
                    doc = doc.Replace("</h2>", "\n");
                    doc = doc.Replace("</h3>", "\n");
                    doc = doc.Replace("<div>", "");
                    doc = doc.Replace("<span>", "");
                    doc = doc.Replace("</span>", "");

                    var theLines = doc.Split(new string[] { "\n" }, StringSplitOptions.None).ToList();

                    int lineCounter = 0;
                    if (theLines.Count > 0)
                    {
                        string currentSection = "";
                        var currentList = new List<string>();
                        foreach (string line in theLines)
                        {
                            string theLine = line;
                            // Whitespace runs collapse to one space, so an entry of only spaces
                            // becomes ' ' (length 1) and is treated as a lyric line, not as a
                            // section end.
                            theLine = Regex.Replace(theLine, @"\s+", " ");
                            theLine = theLine.Replace(" - ", "");
                            theLine = theLine.Replace("- ", "");
                            theLine = theLine.Replace(" -", "");
                            theLine = theLine.Replace("-", "");
                            theLine = BibleSearch.ToBritishEnglish(theLine);
                            // The '<h2>' entry supplies both Title and the start of
                            // AugmentedTitle. '<h3>' entries name sections, using the text after
                            // the last '>'.
                            if (theLine.StartsWith("<h2>"))
                            {
                                newSong.Title = theLine.AfterLast(">");
                                newSong.AugmentedTitle = theLine.AfterLast(">");
                            }
                            else if (theLine.StartsWith("<h3>"))
                                currentSection = theLine.AfterLast(">");
                            else if (theLine.Length == 0 && currentSection.Length > 0)
                            {
                                // An empty entry closes the open section, so a section with no
                                // empty entry after it is never stored. Duplicate names get '_1'
                                // appended until unique, e.g. a second 'Chorus' becomes
                                // 'Chorus_1'.
                                while (newSong.Items.ContainsKey(currentSection))
                                    currentSection += "_1";
                                newSong.ItemKeys.Add(currentSection);
                                newSong.Items.Add(currentSection, currentList);
                                currentSection = "";
                                currentList = new List<string>();
                            }
                            else if (line.StartsWith("CCLI Song"))
                            {
                                newSong.CCLI = line.AfterLast("#").Trim();
                                newSong.Author = theLines[lineCounter + 1].Replace(" |", ",").Trim();
                                newSong.Copyright = theLines[lineCounter + 2].AfterFirst("©").Trim();
                            }
                            else if (currentSection.Length > 0)
                            {
                                // The first lyric is appended in brackets only while
                                // AugmentedTitle has no '(', so a title that already contains '('
                                // never gets one.
                                currentList.Add(theLine);
                                if (!newSong.AugmentedTitle.Contains("("))
                                    newSong.AugmentedTitle = newSong.AugmentedTitle + " (" + theLine + ")";
                            }
                            lineCounter++;
                        }
                        // Saved even when no section was closed; SaveSongAndAddToMeeting then
                        // refuses it for having no ItemKeys.
                        SaveSongAndAddToMeeting(newSong);
                    }
                }
                else if (doc.Contains("SongSelect") && doc.Contains("Lyrics for")) // CCLI Song Lyrics
                {
                    if (doc.Contains("song-viewer-part"))
                    {
                        Song newSong = new Song();
                        newSong.ItemKeys = new List<string>();
                        newSong.Items = new Dictionary<string, List<string>>();
                        int start = 0;
                        int end = 0;
                        newSong.Title = "";
                        newSong.AugmentedTitle = "";
                        newSong.Author = "Unknown";
                        newSong.CCLI = "unknown";
                        newSong.Copyright = "Unknown";
                        var titleAugmented = false;

                        start = doc.IndexOf("song-viewer-title") + 19;
                        if (start > 18)
                        {
                            end = doc.IndexOf("</h2>", start);
                            newSong.Title = doc.Substring(start, end - start);
                            if (newSong.Title.Length < 2)
                            {
                                SimpleLog.WarningFormat("Title tag found but title is too short '{0}.", newSong.Title);
                                MessageBox.Show("Title is too short to add to the database " + newSong.Title);
                                return;
                            }
                        }
                        else
                        {
                            SimpleLog.Warning("No title tag found.", true);
                            MessageBox.Show("No title found");
                            return;
                        }

                        // The class attribute text is 19 characters, so +20 also skips the '>'. A
                        // miss yields 19, and the test also rejects a match at index 0, which
                        // would yield exactly 20.
                        start = doc.IndexOf("class=\"contributor\"") + 20;
                        if (start > 20)
                        {
                            end = doc.IndexOf("</p>", start);
                            newSong.Author = doc.Substring(start, end - start);
                        }

                        start = doc.IndexOf("class=\"copyright\"");
                        if (start > 0)
                        {
                            start = doc.IndexOf("<li>", start) + 4;
                            end = doc.IndexOf("</li>", start);
                            newSong.Copyright = doc.Substring(start, end - start);
                            newSong.Copyright = newSong.Copyright.Replace("&copy;", "");
                            newSong.Copyright = newSong.Copyright.Replace("©", "");
                            newSong.Copyright = newSong.Copyright.Trim();
                        }

                        // 'CCLI Song #' is 11 characters, so +12 also skips the following
                        // character; a miss yields 11.
                        start = doc.IndexOf("CCLI Song #") + 12;
                        if (start > 12)
                        {
                            end = doc.IndexOf("</p>", start);
                            newSong.CCLI = doc.Substring(start, end - start);
                        }

                        // Each pass reads one part: the label up to the next '<', then the first
                        // '<p>' block after it, split on '<br>'. The attribute string is 24
                        // characters, so +25 also skips the closing '>'; a miss yields 24 and ends
                        // the loop. E.g. label 'Verse 1' with '<p>Line a<br>Line b</p>' stores
                        // ['Line a', 'Line b'].
                        start = 0;
                        do
                        {
                            string currentSection = "";
                            var currentList = new List<string>();
                            start = doc.IndexOf("class=\"song-viewer-part\"", start) + 25;
                            if (start > 25)
                            {
                                end = doc.IndexOf("<", start);
                                currentSection = doc.Substring(start, end - start);
                                start = doc.IndexOf("<p>", end) + 3;
                                end = doc.IndexOf("</p>", start);
                                string theLine = doc.Substring(start, end - start);
                                theLine = Regex.Replace(theLine, @"\s+", " ");
                                theLine = theLine.Replace(" - ", "");
                                theLine = theLine.Replace("- ", "");
                                theLine = theLine.Replace(" -", "");
                                theLine = theLine.Replace("-", "");
                                theLine = BibleSearch.ToBritishEnglish(theLine);
                                currentList = theLine.Split(new string[] { "<br>" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                // Parts with no lines are not stored. The first stored part
                                // supplies the lyric in AugmentedTitle, trimmed of punctuation and
                                // brackets.
                                if (currentList.Count() > 0)
                                {
                                    if (!titleAugmented)
                                    {
                                        titleAugmented = true;
                                        newSong.AugmentedTitle = newSong.Title + " (" + currentList[0].Trim(new char[]{',', '.', '?', '!', ';', ':', '(', ')' }) + ")";
                                    }
                                    while (newSong.Items.ContainsKey(currentSection))
                                    {
                                        currentSection += "_1";
                                    }
                                    newSong.Items.Add(currentSection, currentList);
                                    newSong.ItemKeys.Add(currentSection);
                                }
                            }
                        }
                        while (start > 25);

                        SaveSongAndAddToMeeting(newSong);
                    }
                }
                else if (doc.Contains("SongSelect") && doc.Contains("Chord Sheet for")) // CCLI Chords and lyrics
                {
                    if (doc.Contains("ChordSheetViewerContainer"))
                    {
                        Song newSong = new Song();
                        newSong.ItemKeys = new List<string>();
                        newSong.Items = new Dictionary<string, List<string>>();
                        int start = 0;
                        int end = 0;
                        newSong.Title = "";
                        newSong.AugmentedTitle = "";
                        newSong.Author = "Unknown";
                        newSong.CCLI = "unknown";
                        newSong.Copyright = "Unknown";
                        newSong.ChordsData = doDyslexiaMode(html);
                        bool titleAugmented = false;

                        // The '<h1>' after 'content-title' must exist (a miss gives 3). The title
                        // itself is read from the span after 'cproTitle"', skipping 11 characters
                        // to pass the quote and the '>'.
                        start = doc.IndexOf("content-title");
                        start = doc.IndexOf("<h1>", start) + 4;
                        if (start > 3)
                        {
                            start = doc.IndexOf("cproTitle\"") + 11;
                            end = doc.IndexOf("</span>", start);
                            newSong.Title = doc.Substring(start, end - start);
                            if (newSong.Title.Length < 2)
                            {
                                SimpleLog.WarningFormat("Title tag found but title is too short '{0}.", newSong.Title);
                                MessageBox.Show("Title is too short to add to the database " + newSong.Title);
                                return;
                            }
                        }
                        else
                        {
                            SimpleLog.Warning("No title tag found.", true);
                            MessageBox.Show("No title found");
                            return;
                        }

                        // The author text runs from the '>' after 'cproAuthors' to the next '<'.
                        // E.g. 'A&nbsp;B | C D' becomes 'A B, C D'. A miss gives -1 + 2 = 1, which
                        // is below the test.
                        start = doc.IndexOf("cproAuthors") + 2;
                        if (start > 2)
                        {
                            start = doc.IndexOf(">", start) + 1;
                            end = doc.IndexOf("<", start);
                            string authors = doc.Substring(start, end - start);
                            authors = authors.Replace("&nbsp;", " ");
                            authors = authors.Replace(" | ", ", ");
                            newSong.Author = authors;
                        }

                        // "<li>&copy;" is 10 characters. A miss yields 9, so the fallback below is
                        // used.
                        start = doc.IndexOf("<li>&copy;") + 10;
                        if (start > 9)
                        {
                            end = doc.IndexOf("</li>", start);
                            newSong.Copyright = doc.Substring(start, end - start).Trim();
                        }
                        else
                        {
                            start = doc.IndexOf("class=\"copyright\"") + 10;
                            if (start > 9)
                            {
                                start = 4 + doc.IndexOf("<li>", start);
                                end = doc.IndexOf("</li>", start);
                                newSong.Copyright = doc.Substring(start, end - start).Trim();
                                newSong.Copyright = newSong.Copyright.Replace("©", "");
                                newSong.Copyright = newSong.Copyright.Trim();
                            }
                        }

                        // A miss yields 11, which the test rejects.
                        start = doc.IndexOf("CCLI Song #") + 12;
                        if (start > 11)
                        {
                            end = doc.IndexOf("</p>", start);
                            newSong.CCLI = doc.Substring(start, end - start);
                        }

                        doc = doc.Substring(0, doc.IndexOf("<div class=\"copyright-info\">"));
                        doc = doc.Remove(0, doc.IndexOf("cproSongBody"));
                        // Removes each code element together with its content, then unwraps the
                        // chord and comment spans. Each song-line span becomes a bare '<', which
                        // the part split below uses as the line separator.
                        doc = StripTag(doc, "code");
                        doc = doc.Replace("<span class=\"chordLyrics\">", "");
                        doc = doc.Replace("<span class=\"chordWrapper\"> </span></span>", "");
                        doc = doc.Replace("<span class=\"chordWrapper\">", "");
                        doc = doc.Replace("</span>", "");
                        doc = doc.Replace("<span class=\"cproComment\">", "");
                        doc = doc.Replace("<span class=\"cproSongLine\">", "<");
                        doc = Regex.Replace(doc, @"\s+", " ");
                        doc = doc.Replace(" - ", "");
                        doc = doc.Replace("- ", "");
                        doc = doc.Replace(" -", "");
                        doc = doc.Replace("-", "");
                        doc = doc.Replace("\r\n", "");

                        // song parts
                        start = 0;

                        // Each pass finds the next 'cproSongSection' (15 characters; +17 skips two
                        // more and a miss gives 16). It takes the trimmed label up to the next
                        // '<', then the text from there to the next '<span' as the part's lines,
                        // split on '<'. The loop ends when no '<span' follows, so a part is stored
                        // only when another span comes after it.
                        do
                        {
                            string currentSection = "";
                            var currentList = new List<string>();
                            start = doc.IndexOf("cproSongSection", start) + 17;
                            if (start > 16)
                            {
                                end = doc.IndexOf("<", start);
                                currentSection = doc.Substring(start, end - start).Trim();
                                start = end;
                                end = doc.IndexOf("<span", end);
                                if (end > 0)
                                {
                                    string theLine = doc.Substring(start, end - start);
                                    theLine = Regex.Replace(theLine, @"\s+", " ");
                                    theLine = theLine.Replace(" - ", "");
                                    theLine = theLine.Replace("- ", "");
                                    theLine = theLine.Replace(" -", "");
                                    theLine = theLine.Replace("-", "");
                                    theLine = BibleSearch.ToBritishEnglish(theLine);
                                    currentList = theLine.Split(new string[] { "<" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                    if (currentList.Count() > 0)
                                    {
                                        if (!titleAugmented)
                                        {
                                            titleAugmented = true;
                                            // Lines here can keep a leading space after the split,
                                            // so spaces and line breaks are trimmed along with the
                                            // punctuation.
                                            newSong.AugmentedTitle = newSong.Title + " (" + currentList[0].Trim(new char[] { ' ', '\r', '\n', ',', '.', '?', '!', ';', ':', '(', ')' }) + ")";
                                        }
                                        while (newSong.Items.ContainsKey(currentSection))
                                            currentSection += "_1";
                                        newSong.Items.Add(currentSection, currentList);
                                        newSong.ItemKeys.Add(currentSection);
                                    }
                                }
                            }
                        }
                        while (start > 25 && end > 0);

                        SaveSongAndAddToMeeting(newSong);
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse error, such as a missing marker making Substring or IndexOf throw, is
                // logged by its message only. No song is saved and no dialog is shown.
                SimpleLog.Error(e.Message, true);
            }
            finally
            {
                g_processingSong = false;
            }
        }

        /// <summary>
        /// Rejects a song with no title or no sections and returns false. Otherwise it stores the
        /// song in the database first, so the later ListSongsInDatabase call includes it. It then
        /// adds or replaces the song in g_songs and songsCombo by AugmentedTitle, makes it the
        /// current song, rebinds the database combo and saves the current list.
        /// </summary>
        internal bool SaveSongAndAddToMeeting(Song newSong)
        {
            if ((newSong.Title == null || newSong.Title.Length == 0 || newSong.ItemKeys.Count == 0))
                return false;

            AddSongToDatabase(newSong);

            // The same AugmentedTitle replaces the earlier in-memory song instead of throwing on a
            // duplicate key.
            if (!g_songs.Keys.Contains(newSong.AugmentedTitle))
            {
                g_songs.Add(newSong.AugmentedTitle, newSong);
            }
            else
                g_songs[newSong.AugmentedTitle] = newSong;
            if(!songsCombo.Items.Contains(newSong.AugmentedTitle))
                songsCombo.Items.Add(newSong.AugmentedTitle);
            g_song = newSong;
            g_SongsInDatabase = new List<string>(ListSongsInDatabase());
            databaseSongsCombo.DataSource = new BindingSource(g_SongsInDatabase, null);
            databaseSongsCombo.Enabled = true;
            SaveCurrentSongList();
            return true;
        }

        /// <summary>
        /// Saves one song, looked up by AugmentedTitle. With no match it is inserted. With one
        /// match it may be merged into the stored record, depending on the OverwriteSongs setting.
        /// With two or more matches, the second is deleted and the new song is neither inserted nor
        /// merged on this call.
        /// </summary>
        internal void AddSongToDatabase(Song newSong)
        {
            if (!g_dbThreadRunning)
            {
                g_dbThreadRunning = true;
                // LiteDatabase needs the folder to exist before it can create the file.
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaNex"));
                try
                {
                    using (var db = new LiteDatabase(songDb))
                    {
                        var col = db.GetCollection<Song>("songs");
                        // create index for Title
                        col.EnsureIndex(s => s.Title);
                        var found = col.Find(x => x.AugmentedTitle.Equals(newSong.AugmentedTitle)).ToList();
                        if (found.Count > 1)
                        {
                            col.Delete(found[1].Id);
                            SimpleLog.Info("Deleted duplicate entry " + newSong.AugmentedTitle, true);
                        }
                        else if (found.Count == 0)
                        {
                            // With Id 0, LiteDB assigns a new auto-incremented Id on insert.
                            newSong.Id = 0;
                            col.Insert(newSong);
                        }
                        else if (!Properties.Settings.Default.OverwriteSongs.Equals("Never"))
                        {
                            // Any setting other than 'Never' allows an overwrite, and nothing
                            // happens when CompareSongs finds no difference.
                            var existingSong = found[0];
                            if (CompareSongs(newSong, existingSong).Length > 0)
                            {
                                this.InvokeOnUiThreadIfRequired(() =>
                                {
                                    // Starts as Yes, so only 'Ask each time' shows a dialog; every
                                    // other allowed setting overwrites silently. The hidden
                                    // TopMost owner keeps the dialog above other windows, and No
                                    // is the default button.
                                    DialogResult dr = DialogResult.Yes;

                                    if (Properties.Settings.Default.OverwriteSongs.Equals("Ask each time"))
                                        using (Form owner = new Form() { TopMost = true })
                                            dr = MessageBox.Show(owner, "Song already in database. Overwrite?", "Overwrite?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                    if (dr == DialogResult.Yes)
                                    {
                                        // overwrite
                                        existingSong.Title = newSong.Title;
                                        existingSong.ItemKeys = newSong.ItemKeys;
                                        existingSong.Items = newSong.Items;
                                        if (newSong.Author.Length > 0 && !newSong.Author.ToLower().Equals("unknown"))
                                            existingSong.Author = newSong.Author;
                                        if (newSong.CCLI.Length > 0 && !newSong.CCLI.ToLower().Equals("unknown"))
                                            existingSong.CCLI = newSong.CCLI;
                                        if (newSong.Copyright.Length > 0)
                                            existingSong.Copyright = newSong.Copyright;
                                        if (newSong.ChordsData != null && newSong.ChordsData.Length > 0)
                                            existingSong.ChordsData = newSong.ChordsData;

                                        col.Update(existingSong);
                                    }
                                });
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    SimpleLog.Error(e.Message, true);
                }
                // Cleared after the catch, so a failed save does not block later ones.
                g_dbThreadRunning = false;
            }
        }

        /// <summary>
        /// Returns an empty string when the songs match, otherwise one sentence. E.g. differing
        /// titles and CCLI build 'titles, CCLI, ', which becomes 'The versions have different
        /// titles, CCLI' after prefixing and trimming spaces and commas, then gets a final '.'.
        /// Only the emptiness of the result is tested in this document.
        /// </summary>
        private static string CompareSongs(Song song1, Song song2)
        {
            string message = "";

            if (!song1.Title.Equals(song2.Title))
                message += "titles, ";
            if (!song1.CCLI.Equals(song2.CCLI))
                message += "CCLI, ";
            if (!song1.Copyright.Equals(song2.Copyright))
                message += "copyright, ";
            if (!song1.Author.Equals(song2.Author))
                message += "authors, ";
            // Section counts are compared first, and lines are compared only when those counts are
            // equal.
            if (song1.ItemKeys.Count() != song2.ItemKeys.Count())
            {
                message += "song parts, ";
            }
            else
            {
                // song parts are the same so compare the amount of lines - could be a hymn verion comparison
                var lines1 = new List<string>();
                var lines2 = new List<string>();
                for (int i = 0; i < song1.Items.Count(); i++)
                {
                    foreach (var item in song1.Items.Values)
                    {
                        for (int j = 0; j < item.Count(); j++)
                            lines1.Add(item[j]);
                    }
                }
                for (int i = 0; i < song2.Items.Count(); i++)
                {
                    foreach (var item in song2.Items.Values)
                    {
                        for (int j = 0; j < item.Count(); j++)
                            lines2.Add(item[j]);
                    }
                }
                // Lines are collected in dictionary value order and compared by position. Each
                // mismatch adds both texts, e.g. " New 'a'; Old 'b',".
                if (lines1.Count() != lines2.Count())
                {
                    message += "number of lines, ";
                }
                else
                {
                    // just check for a different word - line order probably wont matter
                    for (int i = 0; i < lines1.Count(); i++)
                    {
                        // A null old line is treated as matching and is filled with the new text.
                        if (lines2[i] == null)
                            lines2[i] = lines1[i];
                        else if(!lines1[i].Equals(lines2[i]))
                            message += " New '" + lines1[i] + "'; Old '" + lines2[i] + "',";

                    }
                }
            }
            if (message.Length > 0)
            {
                message = "The versions have different " + message;
                message = message.Trim(new char[] { ' ', ',' });
                message += ".";
            }
            return message;
        }

        /// <summary>
        /// Removes every element that starts with '&lt;' plus the tag name, together with its
        /// content, up to and including the next closing tag. E.g. 'a&lt;code&gt;G&lt;/code&gt;b'
        /// with tag 'code' gives 'ab'. The input is returned unchanged unless both the opening
        /// prefix and the closing tag appear. The prefix also matches longer names such as
        /// '&lt;codex'.
        /// </summary>
        internal string StripTag(string html, string tag)
        {
            string tagStart = "<" + tag;
            string tagEnd = "</" + tag + ">";
            if (!html.Contains(tagStart) || !html.Contains(tagEnd))
                return html;

            // Repeats until no opening prefix remains, returning from inside the loop at that
            // point.
            do
            {
                int s = html.IndexOf(tagStart);
                if (s < 0)
                    return html;
                int e = html.IndexOf(tagEnd, s) + tagEnd.Length;
                html = html.Remove(s, e - s);
            }
            while (html.Length > 0);

            return html;
        }
        #endregion
    }
    /// <summary>
    /// Plain record stored by LiteDB and kept in g_songs. Items maps a section name to its lines,
    /// and ItemKeys keeps the section order; ProcessDocument makes section names unique by
    /// appending '_1'. AugmentedTitle is the key used for g_songs, songsCombo and database lookups.
    /// </summary>
    public class Song
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string AugmentedTitle { get; set; }
        public string Author { get; set; }
        public string Copyright { get; set; }
        public string CCLI { get; set; }
        public Dictionary<string, List<string>> Items { get; set; }
        public List<string> ItemKeys { get; set; }
        public string Background { get; set; }
        public string ChordsData { get; set; }
    }

    /// <summary>
    /// WebClient whose requests time out after 5 seconds, so CheckForInternetConnection fails
    /// quickly when there is no connection.
    /// </summary>
    public class MyWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            request.Timeout = 5000;  //Timeout is in milliseconds
            return request;
        }
    }

    /// <summary>
    /// Static helpers for window handling through user32 calls, file copies to a temp folder,
    /// removable-drive checks, a network check and picking a display.
    /// </summary>
    class Helper
    {
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr handle);
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        internal static extern bool ShowWindow(IntPtr handle, int nCmdShow);
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        internal static extern bool IsIconic(IntPtr handle);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern IntPtr FindWindowEx(IntPtr parentWindow, IntPtr previousChildWindow, string windowClass, string windowTitle);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern IntPtr GetWindowThreadProcessId(IntPtr window, out int process);
        private const int SW_RESTORE = 9;

        /// <summary>
        /// Creates the folder on first use. GetTempPath ends with a separator, so plain
        /// concatenation forms a valid subfolder path.
        /// </summary>
        internal static String AppTempPath
        {
            get
            {
                var path = System.IO.Path.GetTempPath() + "TorlaNex";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                return path;
            }
        }
        /// <summary>
        /// Returns the last non-primary screen in AllScreens order, or null when only the primary
        /// display exists.
        /// </summary>
        internal static Screen ProjectionScreen
        {
            get
            {
                Screen scr = null;
                foreach (Screen screen in Screen.AllScreens)
                {
                    if (!screen.Primary)
                        scr = screen;
                }
                return scr;
            }

        }

        /// <summary>
        /// Copies into AppTempPath under the same file name, overwriting any earlier copy, so files
        /// with equal names from different folders replace each other. On failure it shows the
        /// error and returns the original path, letting the caller use the source file.
        /// </summary>
        internal static string CopyFileToTemp(string file)
        {
            try
            {
                var appTemp = AppTempPath;
                appTemp = Path.Combine(appTemp, Path.GetFileName(file));

                System.IO.File.Copy(file, appTemp, true);
                return appTemp;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return file;
            }
        }
        /// <summary>
        /// Builds the drive root from the text before the first ':', e.g. 'E:\Media\clip.mp4' gives
        /// 'E:\', and shows a hint if that drive is removable. Returns true unless drive
        /// enumeration throws.
        /// </summary>
        internal static bool MayRemoveUsbStick(string file)
        {
            try
            {
                var drive = file.BeforeFirst(":") + ":\\";
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    if (d.Name == drive)
                    {
                        if (d.DriveType == DriveType.Removable)
                            MessageBox.Show("If there are no more files to copy,\n\ryou can now remove the USB stick");
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Any exception from the download, including the 5-second timeout, is logged and taken to
        /// mean there is no connection.
        /// </summary>
        internal static bool CheckForInternetConnection()
        {
            try
            {

                using (var client = new MyWebClient())
                {
                    client.DownloadString("https://connection-test.example/CONNECTION_TEST_TOKEN/connection_test.html");
                }
                return true;
            }
            catch (Exception e)
            {
                SimpleLog.ErrorFormat("No internet connection: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// A minimised window is restored first, then brought to the foreground.
        /// </summary>
        internal static void BringProcessToFront(Process process)
        {
            IntPtr handle = process.MainWindowHandle;
            if (IsIconic(handle))
            {
                ShowWindow(handle, SW_RESTORE);
            }

            SetForegroundWindow(handle);
        }

        /// <summary>
        /// Walks all top-level windows by passing each found handle back to FindWindowEx as the
        /// previous child. It keeps those owned by the given process id and trims the array to the
        /// number found. The loop ends when FindWindowEx returns zero, and the buffer holds 256
        /// handles.
        /// </summary>
        internal static IntPtr[] GetProcessWindows(int process)
        {
            IntPtr[] apRet = new IntPtr[256];
            int iCount = 0;
            IntPtr iPtr = IntPtr.Zero;
            do
            {
                iPtr = FindWindowEx(IntPtr.Zero, iPtr, null, null);
                int processId;
                GetWindowThreadProcessId(iPtr, out processId);
                if (processId == process) apRet[iCount++] = iPtr;
            } while (iPtr != IntPtr.Zero);
            Array.Resize(ref apRet, iCount);
            return apRet;
        }
    }
    /// <summary>
    /// Panel with an extra window style bit added at creation.
    /// </summary>
    class TransparentPanel : Panel
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }
        /// <summary>
        /// Fills the client area with BackColor and does not call base.OnPaint, so Paint event
        /// handlers attached to this panel are not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
        }
    }
}
