/*
 * Checks how songs are written and saved. It covers the song editor's splitting of typed lyrics
 * into parts, how the OverwriteSongs setting governs saving a song whose augmented title already
 * exists, the messages from the private static CompareSongs, and StripTag. Editors are opened
 * through the main form's buttons and found in Application.OpenForms. Results are read back from
 * the LiteDB file at Form1.songDb by AugmentedTitle, or from Form1.g_song after the editor's save
 * button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LiteDB;
using TorlaNex;
using TorlaNex.Properties;
using Xunit;

namespace TorlaNex.Tests
{
    public class SongEditorTests
    {
        [Fact]
        public void SongTypedInNewSongEditorWithColourIsSavedListedAndEditable()
        {
            var form = Harness.NewForm();
            var editor = OpenEditor(form, "createSongButton_click");
            // Title and lyrics are typed in lower case, and the saved title comes out capitalised
            // with the first lyric line in brackets.
            Type(editor, "morning light", "Verse 1\r\nmorning light is breaking\r\n\r\nChorus\r\nsing a new song");
            // The colour dialog is accepted as it opens, and the stored background reads back as
            // black.
            Harness.AnswerNextDialog(DialogResult.OK);
            Harness.Call(editor, "colourBackground_Click", null, EventArgs.Empty);
            Harness.Call(editor, "button1_Click", null, EventArgs.Empty);

            const string title = "Morning Light (Morning light is breaking)";
            Assert.Contains(title, form.databaseSongsCombo.Items.Cast<string>());
            var order = Harness.Get<ListBox>(form, "songsCombo");
            Assert.Equal(new[] { title }, order.Items.Cast<string>());
            var saved = Stored(title).Single();
            Assert.Equal(new[] { "Verse 1", "Chorus" }, saved.ItemKeys);
            Assert.Equal(Color.Black.ToArgb(), ColorTranslator.FromHtml(saved.Background).ToArgb());
            order.SelectedIndex = 0;
            // The preview builds its style from the stored Background string as written.
            Assert.True(Harness.Pump(() => (form.previewBrowser.webView21.DocumentText ?? "").Contains("background-color: " + saved.Background + ";")));

            // With "Ask each time", saving the edited song raises a question, which is answered
            // Yes so the change is stored.
            Settings.Default.OverwriteSongs = "Ask each time";
            editor = OpenEditor(form, "editSongButton_click");
            var lyrics = Harness.Get<TextBox>(editor, "textboxLyrics");
            // The added line joins the last part, Chorus, and is capitalised when saved.
            lyrics.Text = lyrics.Text.TrimEnd() + "\r\nand again";
            Harness.AnswerNextDialog(DialogResult.Yes);
            Harness.Call(editor, "button1_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Sing a new song", "And again" }, Stored(title).Single().Items["Chorus"]);
            form.Close();
        }

        /// <summary>
        /// Blank lines split parts, and a known header names its part. Unlabelled parts become
        /// "Verse n" by position, which is why the third block is "Verse 3". Lines are trimmed,
        /// their spaces collapsed and their first letter capitalised. Runs of blank lines make no
        /// empty part. A repeated header keeps only its first part. "Verse two" is not a header, so
        /// it stays a lyric line.
        /// </summary>
        [Theory]
        [InlineData("Verse 1\nla la\nlo lo\n\nChorus\nhey there\n\nend it", "Verse 1: La la / Lo lo | Chorus: Hey there | Verse 3: End it")]
        [InlineData("la la\r\n\r\n\r\nlo  lo  \n", "Verse 1: La la | Verse 2: Lo lo")]
        [InlineData("[Bridge]\nthe   color\n\nVerse two\nlo lo", "Bridge: The colour | Verse 2: Verse two / Lo lo")]
        [InlineData("Chorus\nla la\n\nChorus\nlo lo", "Chorus: La la")]
        [InlineData("", "")]
        public void EditorMakesSectionsFromHeadersAndBlankLines(string typed, string sections)
        {
            var form = Harness.NewForm();
            var editor = OpenEditor(form, "createSongButton_click");
            Type(editor, "a title", typed);
            Harness.Call(editor, "button1_Click", null, EventArgs.Empty);
            var song = Form1.g_song;
            // Empty lyrics give either no song or a song with no parts, and both map to an empty
            // string.
            Assert.Equal(sections, song == null ? "" : string.Join(" | ", song.ItemKeys.Select(k => k + ": " + string.Join(" / ", song.Items[k]))));
            form.Close();
        }

        /// <summary>
        /// Never keeps the old line without asking. Ask with No keeps it, and Ask with Yes replaces
        /// it. Ask asks nothing when the new song is identical. Always replaces without asking.
        /// </summary>
        [Theory]
        [InlineData("Never", "New line", null, "Old line")]
        [InlineData("Ask each time", "New line", DialogResult.No, "Old line")]
        [InlineData("Ask each time", "New line", DialogResult.Yes, "New line")]
        [InlineData("Ask each time", "Old line", null, "Old line")]
        [InlineData("Always", "New line", null, "New line")]
        public void SavingAKnownSongFollowsOverwriteSongs(string setting, string newLine, DialogResult? answer, string kept)
        {
            var form = Harness.NewForm();
            Settings.Default.OverwriteSongs = setting;
            try
            {
                form.AddSongToDatabase(Hymn("Old line"));
                // Baseline count, so the assertion below expects exactly one question when an
                // answer is queued and none otherwise.
                int asked = Harness.Answered.Count;
                if (answer != null) Harness.AnswerNextDialog(answer.Value);
                form.AddSongToDatabase(Hymn(newLine));
                Assert.Equal(asked + (answer == null ? 0 : 1), Harness.Answered.Count);
                Assert.Equal(kept, Stored("Hymn (First)").Single().Items["Verse 1"][1]);
            }
            finally
            {
                // Settings.Default is shared by every test, so the setting is put back even when
                // an assertion fails.
                Settings.Default.OverwriteSongs = "Ask each time";
                form.Close();
            }
        }

        [Fact]
        public void SavingASongStoredTwiceDropsTheDuplicate()
        {
            var form = Harness.NewForm();
            // Two records with the same augmented title are inserted directly, bypassing the
            // form's own check.
            using (var db = new LiteDatabase(Form1.songDb))
            {
                db.GetCollection<Song>("songs").Insert(Hymn("One"));
                db.GetCollection<Song>("songs").Insert(Hymn("Two"));
            }
            form.AddSongToDatabase(Hymn("Three"));
            // Saving collapses them into one record that keeps the first inserted text, not the
            // new text.
            Assert.Equal("One", Stored("Hymn (First)").Single().Items["Verse 1"][1]);
            form.Close();
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("title", "The versions have different titles.")]
        [InlineData("author", "The versions have different authors.")]
        [InlineData("part", "The versions have different song parts.")]
        [InlineData("line", "The versions have different number of lines.")]
        [InlineData("word", "The versions have different  New 'First'; Old 'Other'.")]
        public void CompareSongsNamesWhatDiffers(string change, string message)
        {
            // Exactly one property is changed per case. The checks run in the order title, author,
            // parts, line count and then words, and identical songs give an empty string.
            var other = Hymn("Second");
            if (change == "title") other.Title = "Psalm";
            if (change == "author") other.Author = "Someone";
            if (change == "part") { other.ItemKeys.Add("Chorus"); other.Items.Add("Chorus", new List<string> { "x" }); }
            if (change == "line") other.Items["Verse 1"].Add("Third");
            if (change == "word") other.Items["Verse 1"][0] = "Other";
            // CompareSongs is private and static, so it is found and invoked through reflection.
            var compare = typeof(Form1).GetMethod("CompareSongs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The first argument is reported as "New" and the second as "Old", as the word case
            // shows.
            Assert.Equal(message, compare.Invoke(null, new object[] { Hymn("Second"), other }));
        }

        /// <summary>
        /// Each tag is cut from its opening tag, attributes included, through its closing tag. An
        /// opening tag with no closing tag is left in place.
        /// </summary>
        [Theory]
        [InlineData("<p>a<code>x</code>b</p>", "<p>ab</p>")]
        [InlineData("<code class=\"c\">x</code>a<code>y</code>", "a")]
        [InlineData("a<code>x", "a<code>x")]
        [InlineData("plain", "plain")]
        public void StripTagCutsEachTagWithItsContent(string html, string stripped)
        {
            var form = Harness.NewForm();
            Assert.Equal(stripped, form.StripTag(html, "code"));
            form.Close();
        }

        static SongEditForm OpenEditor(Form1 form, string button)
        {
            Harness.Call(form, button, null, EventArgs.Empty);
            // Single fails if the button opened no editor, or if an earlier editor is still open.
            return Application.OpenForms.OfType<SongEditForm>().Single();
        }

        static void Type(SongEditForm editor, string title, string lyrics)
        {
            Harness.Get<TextBox>(editor, "textboxTitle").Text = title;
            Harness.Get<TextBox>(editor, "textboxAuthor").Text = "ann example";
            Harness.Get<TextBox>(editor, "textboxLyrics").Text = lyrics;
        }

        static Song Hymn(string secondLine)
        {
            // AugmentedTitle is always "Hymn (First)" whatever the second line is, so every
            // version collides under one key.
            return new Song { Title = "Hymn", AugmentedTitle = "Hymn (First)", Author = "Anon", Copyright = "PD", CCLI = "1", Background = "",
                ItemKeys = new List<string> { "Verse 1" }, Items = new Dictionary<string, List<string>> { { "Verse 1", new List<string> { "First", secondLine } } } };
        }

        static List<Song> Stored(string augmentedTitle)
        {
            // Opens and disposes the database on each call, so reads see whatever the form has
            // saved so far.
            using (var db = new LiteDatabase(Form1.songDb))
                return db.GetCollection<Song>("songs").Find(x => x.AugmentedTitle == augmentedTitle).ToList();
        }
    }
}
