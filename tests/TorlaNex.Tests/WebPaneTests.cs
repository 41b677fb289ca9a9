using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TorlaNex;
using Xunit;

namespace TorlaNex.Tests
{
    public class WebPaneTests
    {
        /// <summary>
        /// CallerFilePath is filled in at compile time with this source file's path, so the pages
        /// are found beside the sources rather than the build output.
        /// </summary>
        static string PagePath(string name, [CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "Data", "webpanes", name);
        }

        static string Page(string name)
        {
            return File.ReadAllText(PagePath(name));
        }

        /// <summary>Answers the next modal form as the operator would; Mono's message box keeps its text in msgbox_text.</summary>
        static void Answer(Action<Form> fill)
        {
            // Each 100 ms tick looks for a modal form. The timer stops before filling it in, so
            // only one dialog is answered, and setting DialogResult to OK closes that dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (open == null) return;
                timer.Stop();
                fill(open);
                open.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        [Fact]
        public void SongPagesOpenedInTheSongSearchPaneBecomeSongs()
        {
            var form = Harness.NewForm();
            Harness.Call(form, "songSelectButton_Click", null, EventArgs.Empty);
            foreach (string page in new[] { "lyrics.html", "chordsheet.html" })
            {
                // The count is taken per page, so each navigation must add one item of its own.
                int count = form.songsCombo.Items.Count;
                form.songSelect.webView21.Source = new Uri(PagePath(page));
                Assert.True(Harness.Pump(() => form.songsCombo.Items.Count > count), page);
            }
            string[] titles = { "Amazing Grace (Amazing grace how sweet the sound)", "It Is Well (When peace like a river)" };
            // The songs appear in both the running order and the database list.
            Assert.Equal(titles, form.songsCombo.Items.Cast<string>());
            Assert.Equal(titles, form.databaseSongsCombo.Items.Cast<string>());

            Song lyrics = Form1.g_songs[titles[0]], sheet = Form1.g_songs[titles[1]];
            Assert.Equal(new[] { "John Newton", "2006 Public Domain", "4768151" }, new[] { lyrics.Author, lyrics.Copyright, lyrics.CCLI });
            Assert.Equal(new[] { "Verse 1", "Chorus" }, lyrics.ItemKeys);
            Assert.Equal(new[] { "My chains are gone", "I've been set free" }, lyrics.Items["Chorus"]);
            // The lyrics page has no chords, so ChordsData stays null. The chord sheet keeps its
            // chord code tags but loses its stylesheet reference.
            Assert.Null(lyrics.ChordsData);
            Assert.Equal(new[] { "Horatio Spafford, Philip Bliss", "Public Domain", "25376" }, new[] { sheet.Author, sheet.Copyright, sheet.CCLI });
            Assert.Equal(new[] { "Verse 1", "Chorus" }, sheet.ItemKeys);
            Assert.Equal(new[] { "When peace like a river", "Attendeth my way" }, sheet.Items["Verse 1"]);
            Assert.Contains("<code class=\"chord\">C</code>", sheet.ChordsData);
            Assert.DoesNotContain("sheet.css", sheet.ChordsData);

            // The three buttons together record exactly two scripts, and one of them scrolls to
            // the top.
            Harness.Call(form, "ScrollButton_Click", null, EventArgs.Empty);
            Harness.Call(form, "buttonTop_Click", null, EventArgs.Empty);
            Harness.Call(form, "reduceButton_Click", null, EventArgs.Empty);
            Assert.Equal(2, form.songSelect.webView21.Scripts.Count);
            Assert.Contains("window.scrollTo(0, 0);", form.songSelect.webView21.Scripts);
            form.Close();
        }

        [Fact]
        public void YouTubeLinkAndNameBecomeAnItemThatSaysNoInternetConnectionWhenProjected()
        {
            var form = Harness.NewForm();
            // YouTubeScreens is a private static list, read through reflection to see the window
            // opened for the item.
            var screens = (List<YouTubeForm>)typeof(Form1).GetField("YouTubeScreens", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Answer(box =>
            {
                // A watch link is turned into the embed address stored as the item's Background.
                Harness.Get<TextBox>(box, "textBox1").Text = "https://www.youtube.com/watch?v=abc123";
                Harness.Get<TextBox>(box, "textBox2").Text = "Opening video";
            });
            Harness.Call(form, "youtubeBrowseButton_click", null, EventArgs.Empty);

            // The item is keyed by the typed name, while its augmented title adds " (YouTube)".
            Song song = Form1.g_songs["Opening video"];
            Assert.Equal("Opening video (YouTube)", song.AugmentedTitle);
            Assert.Equal("https://www.youtube.com/embed/abc123", song.Background);
            Assert.Equal(song.Background, screens.Last().Url.ToString());

            form.songsCombo.SelectedItem = "Opening video";
            Harness.Call(form, "SendToMainScreen_click", null, EventArgs.Empty);
            Assert.True(Harness.Pump(() => Form1.BibleProjectionScreen.webView21.DocumentText.Contains("No internet connection")));
            form.Close();
        }

        [Theory]
        [InlineData("lyrics.html", "<h2 class=\"song-viewer-title\">Amazing Grace</h2>")]
        [InlineData("chordsheet.html", "<h1><span class=\"cproTitle\">It Is Well</span></h1>")]
        [InlineData("wchord.html", "<title>WorshipTeam / Be Thou My Vision</title>")]
        public void PageWithoutTitleSaysSoAndAddsNothing(string page, string title)
        {
            var form = Harness.NewForm();
            string message = null;
            // The message text is read from the msgbox_text field through reflection. It stays
            // null if the modal form has no such field, which fails the check below.
            Answer(box => message = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) as string);
            // a heading elsewhere on the page must not be taken for the title
            form.ProcessDocument(Page(page).Replace(title, "") + "<h2>More songs</h2>");

            Assert.Equal("No title found", message);
            Assert.Empty(form.songsCombo.Items);
            Assert.Empty(form.databaseSongsCombo.Items);
            // the running order answers clicks again
            Assert.False(Harness.Get<bool>(form, "g_processingSong"));
            form.Close();
        }

        [Theory]
        [InlineData("lyrics.html")]
        [InlineData("chordsheet.html")]
        public void RepeatedPartNamesGetASuffix(string page)
        {
            var form = Harness.NewForm();
            string html = Page(page);
            // The first line holding the Chorus heading is doubled, which gives a second Chorus
            // part with the same lines.
            string chorus = html.Split('\n').First(line => line.Contains(">Chorus<"));
            form.ProcessDocument(html.Replace(chorus, chorus + chorus));

            Assert.Equal(new[] { "Verse 1", "Chorus", "Chorus_1" }, Form1.g_song.ItemKeys);
            Assert.Equal(Form1.g_song.Items["Chorus"], Form1.g_song.Items["Chorus_1"]);
            form.Close();
        }

        [Theory]
        [InlineData("wchord.html")]
        [InlineData("songheader.html")]
        public void RepeatedVerseNamesGetASuffix(string page)
        {
            var form = Harness.NewForm();
            // Renaming Verse 2 to Verse 1 makes the second verse a duplicate, which is stored as
            // "Verse 1_1".
            form.ProcessDocument(Page(page).Replace("Verse 2", "Verse 1"));

            Assert.Equal(new[] { "Verse 1", "Verse 1_1" }, Form1.g_song.ItemKeys);
            form.Close();
        }

        [Theory]
        [InlineData("CCLI Licence No.")]
        [InlineData("CCLI License #")]
        public void SongHeaderPageEndsAtEitherLicenceSpelling(string licence)
        {
            var form = Harness.NewForm();
            // Either licence spelling ends the song header, so all the parsed fields below come
            // out the same.
            form.ProcessDocument(Page("songheader.html").Replace("CCLI Licence No.", licence));

            Song song = Form1.g_song;
            Assert.Equal("Holy Holy Holy (Holy holy holy Lord God Almighty)", song.AugmentedTitle);
            Assert.Equal(new[] { "Reginald Heber, John Dykes", "Public Domain", "1156" }, new[] { song.Author, song.Copyright, song.CCLI });
            Assert.Equal(new[] { "Verse 1", "Verse 2" }, song.ItemKeys);
            Assert.Equal(new[] { "Holy holy holy Lord God Almighty", "Early in the morning" }, song.Items["Verse 1"]);
            Assert.Contains(song.AugmentedTitle, form.songsCombo.Items.Cast<string>());
            form.Close();
        }
    }
}
