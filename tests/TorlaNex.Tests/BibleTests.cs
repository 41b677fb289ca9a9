/*
 * Runs Form1's Bible search against a local passage service and checks what it produces.
 * BibleService takes a free loopback port, starts BiblePassageService.exe under mono on it, waits
 * for its "listening on" line and kills it on dispose, and xUnit shares that one fixture across
 * the BibleTests class. The tests type references into the search combo with Return, then check
 * the songs that are added, the verse markup in the preview and projection pages, the scripts run
 * by the scroll buttons and page keys, and the British spelling conversion.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TorlaNex;
using Xunit;

namespace TorlaNex.Tests
{
    /// <summary>The replacement passage service, started on a free 127.0.0.1 port for the Bible tests.</summary>
    public class BibleService : IDisposable
    {
        readonly Process process;
        public readonly string Url;

        public BibleService()
        {
            // Port 0 makes the OS pick a free port, and the listener is stopped again so that the
            // service can bind that port itself.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BiblePassageService.exe");
            // The port is the service's only argument, and standard output is redirected so that
            // its ready line can be read.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // This blocks until the service prints its first line, so no test sends a request
            // before it is listening, and any other first line fails the fixture.
            Assert.StartsWith("listening on", process.StandardOutput.ReadLine());
            Url = "http://127.0.0.1:" + port;
        }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the service has ended before the fixture is done.
            process.Kill();
            process.WaitForExit();
        }
    }

    public class BibleTests : IClassFixture<BibleService>
    {
        readonly BibleService service;

        public BibleTests(BibleService service)
        {
            this.service = service;
        }

        /// <summary>
        /// Acts like a user typing: the combo text is set, then the KeyUp handler is called with
        /// Return, as the form would receive it.
        /// </summary>
        static void Type(Form1 form, string text)
        {
            var box = Harness.Get<ComboBox>(form, "bibleSearchCombo");
            box.Text = text;
            Harness.Call(form, "bibleSearchCombo_KeyUp", box, new KeyEventArgs(Keys.Return));
        }

        Form1 NewForm()
        {
            var form = Harness.NewForm();
            // The URL is set after the form is made, and the search then uses this fixture's
            // service; forms made with Harness.NewForm alone do not get this URL.
            Properties.Settings.Default.BibleServiceUrl = service.Url;
            return form;
        }

        [Fact]
        public void ReferenceTypedWithReturnBecomesBibleItemPreviewedWithItsVerses()
        {
            var form = NewForm();
            Type(form, "john 3.16-18");
            // The reference comes back normalised: the book is capitalised, the dot becomes a
            // colon, and " [KJV] (Bible)" is appended.
            Assert.Equal(new[] { "John 3:16-18 [KJV] (Bible)" }, form.songsCombo.Items.Cast<string>());
            form.songsCombo.SelectedIndex = 0;
            var preview = Harness.Get<PreviewBrowser>(form, "previewBrowser").webView21;
            Assert.True(Harness.Pump(() => (preview.DocumentText ?? "").Contains("whosoever believeth in him")), preview.DocumentText);
            form.Close();
        }

        [Fact]
        public void PickedBookTakesOneReturnForTheSpaceThenChapterAndVerse()
        {
            var form = NewForm();
            var box = Harness.Get<ComboBox>(form, "bibleSearchCombo");
            box.SelectedItem = "Psalms";
            Harness.Call(form, "bibleSearchCombo_KeyUp", box, new KeyEventArgs(Keys.Return));
            // Return on a bare picked book only appends a space and adds no item; the chapter and
            // verse typed after it then make the item.
            Assert.Equal("Psalms ", box.Text);
            Assert.Empty(form.songsCombo.Items);
            Type(form, box.Text + "23:1-2");
            Assert.Equal(new[] { "Psalms 23:1-2 [KJV] (Bible)" }, form.songsCombo.Items.Cast<string>());
            form.Close();
        }

        // parts: "<part>: <verse numbers>" per part, joined by " / "; null when nothing may be added.
        [Theory]
        [InlineData("john 3.16-18", true, "John 3: 16 17 18")]
        [InlineData("john 3.35-4.2", true, "John 3: 35 36 / John 4: 1 2")]
        [InlineData("john 9.1", true, null)]
        [InlineData("hezekiah 3.16", true, null)]
        [InlineData("john 3.16", false, null)]
        public void PassageHoldsItsVersesOnePartPerChapterOrNothingIsAdded(string reference, bool serviceUp, string parts)
        {
            var form = serviceUp ? NewForm() : Harness.NewForm();
            Type(form, reference);
            // A null row expects nothing added, whether for an unknown book, a form not pointed at
            // the service, or john 9.1 with the service up.
            if (parts == null)
                Assert.Empty(form.songsCombo.Items);
            else
            {
                // Single() also checks that exactly one item was added, and that item's text is
                // the key into Form1.g_songs.
                Song song = Form1.g_songs[form.songsCombo.Items.Cast<string>().Single()];
                Assert.Equal("God", song.Author);
                // Worked case: "john 3.35-4.2" gives keys "John 3" and "John 4", whose texts hold
                // <sup>35</sup><sup>36</sup> and <sup>1</sup><sup>2</sup>, so the result is "John
                // 3: 35 36 / John 4: 1 2".
                Assert.Equal(parts, string.Join(" / ", song.ItemKeys.Select(key => key + ": " +
                    string.Join(" ", Regex.Matches(string.Join("", song.Items[key]), @"<sup>(\d+)</sup>").Cast<Match>().Select(m => m.Groups[1].Value)))));
            }
            form.Close();
        }

        [Fact]
        public void ProjectedPassageHasScrollControlsThatButtonsAndPageKeysClick()
        {
            var form = NewForm();
            Type(form, "john 3.16-18");
            form.songsCombo.SelectedIndex = 0;
            Harness.Key(form, "versesCombo_KeyDown", Keys.Return);
            var page = Form1.BibleProjectionScreen.webView21;
            Assert.True(Harness.Pump(() => (page.DocumentText ?? "").Contains("For God so loved")), page.DocumentText);
            string[] ids = { "up", "down", "stop", "top" };
            foreach (string id in ids)
            {
                Assert.Contains("id=\"" + id + "\"", page.DocumentText);
                Assert.Contains("getElementById('" + id + "').onclick", page.DocumentText);
            }
            // Clearing here leaves only the scripts run by the four buttons and two keys below, in
            // the order they ran.
            page.Scripts.Clear();
            foreach (string id in new[] { "Up", "Down", "Stop", "Top" })
                Harness.Call(form, "Scroll" + id + "Button_Click", null, EventArgs.Empty);
            Harness.Key(form, "versesCombo_KeyDown", Keys.Next);
            Harness.Key(form, "versesCombo_KeyDown", Keys.Prior);
            // Expected order: up, down, stop and top from the buttons, then Page Down (Keys.Next)
            // clicks "down" and Page Up (Keys.Prior) clicks "up".
            Assert.Equal(ids.Concat(new[] { "down", "up" }).Select(id => "document.getElementById('" + id + "').click()"), page.Scripts);
            form.Close();
        }

        [Theory]
        [InlineData("our Savior's honor", "our Saviour's honour")]
        [InlineData("SAVIOR and Color and colors", "SAVIOUR and Colour and colours")]
        [InlineData("Colorado, honorable, discolor, savior-king", "Colorado, honorable, discolor, saviour-king")]
        public void BritishSpellingTakesWholeWordsAndKeepsCapitals(string line, string british)
        {
            // The rows show that only whole words change and that capitals are kept: Savior's,
            // SAVIOR, Color and colors change, and so does savior before a hyphen, while Colorado,
            // honorable and discolor stay as they are.
            Assert.Equal(british, BibleSearch.ToBritishEnglish(line));
        }
    }
}
