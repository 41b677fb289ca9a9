using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TorlaNex;
using TorlaNex.Properties;
using Xunit;

namespace TorlaNex.Tests
{
    public class ProjectionTests
    {
        static Form1 WithSong(string background = "")
        {
            var form = Harness.NewForm();
            form.SaveSongAndAddToMeeting(new Song
            {
                Title = "Morning Has Broken", AugmentedTitle = "Morning Has Broken (Morning has broken)", Author = "Eleanor Farjeon", Copyright = "1931", CCLI = "", Background = background,
                ItemKeys = new List<string> { "Verse 1", "Chorus", "Verse 2" },
                Items = new Dictionary<string, List<string>> { { "Verse 1", new List<string> { "Morning has broken" } }, { "Chorus", new List<string> { "Praise for the singing" } }, { "Verse 2", new List<string> { "Sweet the rain's new fall" } } }
            });
            form.songsCombo.SelectedItem = "Morning Has Broken (Morning has broken)";
            Harness.Pump(() => form.versesCombo.Items.Count == 3);
            return form;
        }

        static Form1 WithBible()
        {
            var form = Harness.NewForm();
            var verse = new Song { Title = "John 3:16", AugmentedTitle = "John 3:16 [KJV] (Bible)", Author = "God", Background = "", ItemKeys = new List<string> { "John 3:16" }, Items = new Dictionary<string, List<string>> { { "John 3:16", new List<string> { "For God so loved the world" } } } };
            Form1.g_songs.Add(verse.AugmentedTitle, verse);
            form.songsCombo.Items.Add(verse.AugmentedTitle);
            form.songsCombo.SelectedItem = verse.AugmentedTitle;
            return form;
        }

        static string Projected() { return Form1.BibleProjectionScreen.webView21.DocumentText; }

        static string LastScript() { var scripts = Form1.BibleProjectionScreen.webView21.Scripts; return scripts.Count == 0 ? "" : scripts[scripts.Count - 1]; }

        static void Send(Form1 form)
        {
            Harness.Call(form, "SendToMainScreen_click", null, EventArgs.Empty);
            Harness.Pump(() => Projected().Contains("mySlides"));
        }

        [Fact]
        public void SelectedPartShowsOnPreviewAndAClickInTheFullSongSelectsIt()
        {
            var form = WithSong();
            var preview = form.previewBrowser.webView21;
            form.versesCombo.SelectedIndex = 1;
            Assert.True(Harness.Pump(() => preview.DocumentText.Contains("Praise for the singing")), preview.DocumentText);
            Assert.DoesNotContain("Morning has broken", preview.DocumentText);
            var full = form.songFullPreview.webView21;
            Assert.True(Harness.Pump(() => full.DocumentText.Contains("Sweet the rain&#39;s new fall")), full.DocumentText);
            Assert.Contains("<div id=\"0\" onclick='showSongPart(this.id)'>", full.DocumentText);

            full.RaiseWebMessageReceived("{\"SongPart\":\"2\"}");
            Assert.Equal(2, form.versesCombo.SelectedIndex);
            Assert.True(Harness.Pump(() => preview.DocumentText.Contains("Sweet the rain's new fall")), preview.DocumentText);
            form.Close();
        }

        [Fact]
        public void ReturnProjectsAllPartsAtTheChosenOneThenKeysStepWithoutResending()
        {
            var form = WithSong();
            form.versesCombo.SelectedIndex = 1;
            Harness.Key(form, "versesCombo_KeyDown", Keys.Return);
            Assert.True(Harness.Pump(() => Projected().Contains("mySlides")), Projected());
            Assert.True(Form1.BibleProjectionScreen.OnProjectionScreen);
            Assert.Equal(Helper.ProjectionScreen.Bounds, Form1.BibleProjectionScreen.Bounds);
            foreach (string line in new[] { "Morning has broken", "Praise for the singing", "Sweet the rain's new fall" })
                Assert.Contains(line, Projected());
            Assert.Contains("var myIndex = 1;", Projected());

            Harness.Key(form, "versesCombo_KeyDown", Keys.D3);
            Assert.Equal(2, form.versesCombo.SelectedIndex);
            Harness.Key(form, "versesCombo_KeyDown", Keys.Return);
            Assert.Equal("gotoDiv(2)", LastScript());
            Harness.Pump(() => false, 300);
            Assert.Contains("var myIndex = 1;", Projected());

            Harness.Call(form, "showSongPartButton_click", null, EventArgs.Empty);
            Assert.Equal("gotoDiv(0)", LastScript());
            Assert.Equal(0, form.versesCombo.SelectedIndex);
            form.Close();
        }

        [Fact]
        public void SongProjectionWithNothingSelectedShowsAnEmptyPage()
        {
            var form = Harness.NewForm();
            Harness.Call(form, "ShowSongProjection");
            Assert.True(Harness.Pump(() => Projected().Contains("<body id=\"body\">")), Projected());
            Assert.True(Form1.BibleProjectionScreen.OnProjectionScreen);
            form.Close();
        }

        [Fact]
        public void BiblePageUnderACommaCultureWritesItsSizeWithADot()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var form = WithBible();
                Send(form);
                Assert.Contains("font-size: " + Settings.Default.ProjectionScreenBibleFontSize + "em;", Projected());
                form.Close();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ProjectorPluggedInProjectsTheSelectedItem()
        {
            var form = WithSong();
            Harness.Call(form, "SystemEvents_DisplaySettingsChanged", null, EventArgs.Empty);
            Assert.True(Harness.Pump(() => Projected().Contains("Praise for the singing"), 4000), Projected());
            Assert.True(Form1.BibleProjectionScreen.OnProjectionScreen);
            form.Close();
        }

        [Fact]
        public void FadesSendTheirScriptsAndUnblankingResetsBothButtons()
        {
            var form = WithSong();
            Send(form);
            var words = Harness.Get<Button>(form, "button_FadeToBackground");
            var blank = Harness.Get<Button>(form, "button_FadeToBlank");

            Harness.Call(form, "FadeToBackground_click", words, EventArgs.Empty);
            Assert.Equal("document.querySelectorAll('#main, #footer').forEach(function (e) { e.style.opacity = '0'; });", LastScript());
            Assert.Equal("Unfade words", words.Text);

            Harness.Call(form, "FadeToBlank_click", blank, EventArgs.Empty);
            Assert.StartsWith("document.querySelectorAll('#main, #footer, #background, img').forEach(function (e) { e.style.opacity = '0'; });", LastScript());
            Assert.Equal("Unfade item", blank.Text);
            Assert.False(words.Enabled);

            Harness.Call(form, "FadeToBlank_click", blank, EventArgs.Empty);
            Assert.Contains("e.style.opacity = '1'", LastScript());
            Assert.Equal("Fade to blank", blank.Text);
            Assert.Equal("Fade words", words.Text);
            Assert.True(words.Enabled);
            Assert.False(form.fadedToBackground);
            form.Close();
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(false, false)]
        [InlineData(true, true)]
        [InlineData(true, false)]
        public void FontButtonsResizeTheNextPage(bool bible, bool projected)
        {
            var form = bible ? WithBible() : WithSong();
            string setting = (projected ? "ProjectionScreen" : "PreviewScreen") + (bible ? "BibleFontSize" : "FontSize");
            Func<string> size = () => (string)Settings.Default[setting];
            if (projected)
                Harness.Call(form, "SendToMainScreen_click", null, EventArgs.Empty);
            else
                Form1.BibleProjectionScreen.HideScreen();
            var view = projected ? Form1.BibleProjectionScreen.webView21 : form.previewBrowser.webView21;
            double before = Convert.ToDouble(size());

            Harness.Call(form, "fontGrowButton_click", null, EventArgs.Empty);
            Assert.Equal(before + 0.1, Convert.ToDouble(size()), 6);
            Assert.True(Harness.Pump(() => view.DocumentText.Contains("font-size: " + size() + "em")), view.DocumentText);

            Harness.Call(form, "fontShrinkButton_click", null, EventArgs.Empty);
            Assert.Equal(before, Convert.ToDouble(size()), 6);
            Assert.True(Harness.Pump(() => view.DocumentText.Contains("font-size: " + size() + "em")), view.DocumentText);
            form.Close();
        }

        [Fact]
        public void NoBackgroundBoxDropsTheBackgroundPicture()
        {
            string picture = Path.Combine(Harness.NewFolder(), "dawn.png");
            using (var bitmap = new Bitmap(4, 4))
                bitmap.Save(picture);
            var form = WithSong(picture);
            Send(form);
            Assert.Contains("src=\"http://appassets.example/dawn.png\"", Projected());
            Assert.Equal(Path.GetDirectoryName(picture), Form1.BibleProjectionScreen.webView21.CoreWebView2.VirtualHostMappings["appassets.example"]);

            Harness.Get<CheckBox>(form, "noBackgroundCheckBox").Checked = true;
            Assert.True(Harness.Pump(() => Projected().Contains("mySlides") && !Projected().Contains("dawn.png")), Projected());
            form.Close();
        }

        [Fact]
        public void MessageWithReturnShowsOnProjectionScreenAndEmptyHidesIt()
        {
            var form = Harness.NewForm();
            var box = Harness.Get<TextBox>(form, "randomMessage");
            box.Text = "Car KX12 ABC lights on";
            Harness.Call(form, "RandomMessage_KeyUp", box, new KeyEventArgs(Keys.Return));
            Assert.True(form.mesgForm.Visible);
            Assert.True(Helper.ProjectionScreen.Bounds.Contains(form.mesgForm.Bounds));
            Assert.Equal("Car KX12 ABC lights on", form.mesgForm.Controls[0].Text);

            box.Text = "";
            Harness.Call(form, "RandomMessage_KeyUp", box, new KeyEventArgs(Keys.Return));
            Assert.False(form.mesgForm.Visible);
            form.Close();
        }
    }
}
