/*
 * Drives the main form's slideshow, PowerPoint and guitar-song features end to end. Each test
 * calls the form's private click handlers by name, then reads back controls, timers and the
 * scripts recorded on the web views. Slideshows are added by answering the real open-file dialog
 * from a timer. PowerPoint shows come from zip files built on disk with a chosen number of slide
 * parts, and chord songs come through SaveSongAndAddToMeeting. Every test builds its own form with
 * Harness.NewForm and closes it at the end. Countdown checks depend on Harness.Pump letting the
 * form's timers tick between polls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using PPT = Microsoft.Office.Interop.PowerPoint;
using TorlaNex;
using Xunit;

namespace TorlaNex.Tests
{
    public class SlidesTests
    {
        [Fact]
        public void SlideshowIsPreviewedProjectedAndAdvanced()
        {
            var form = Harness.NewForm();
            string folder = AddSlideshow(form);
            // The entry is the folder name, a gap and " (Slideshow)". The next test shows that a
            // second slideshow from the same folder puts " 1" into that gap, so the first one
            // carries two spaces.
            Assert.Equal(Path.GetFileName(folder) + "  (Slideshow)", form.songsCombo.Items.Cast<string>().Single());
            form.songsCombo.SelectedIndex = 0;
            // Index 2 is the third chosen picture, c.png, so the preview must show that picture
            // and not the first one.
            form.versesCombo.SelectedIndex = 2;
            Shows(form.previewBrowser.webView21, "c.png");

            // Sending to the main screen writes all three pictures as mySlides images under the
            // appassets.example host. That host has to map to the picture folder, or the img
            // sources cannot resolve to the files on disk.
            On(form, "SendToMainScreen_click");
            var page = Form1.BibleProjectionScreen.webView21;
            Shows(page, "mySlides");
            foreach (string name in new[] { "a.png", "b.png", "c.png" })
                Assert.Contains("<img class=\"mySlides\" src=\"http://appassets.example/" + name, page.DocumentText);
            Assert.Equal(folder, page.CoreWebView2.VirtualHostMappings["appassets.example"]);

            // Click returns the last script sent, so each button is checked by its exact script:
            // next moves one slide forward and previous moves one slide back.
            Assert.Equal("plusDivs(1)", Click(form, "nextSlideButton_click", page));
            Assert.Equal("plusDivs(-1)", Click(form, "previousSlideButton_click", page));
            // An interval of 2 seconds becomes setInterval with 2000 ms. The countdown label
            // starts at "2" and has to reach "1" within the 2000 limit.
            Harness.Get<NumericUpDown>(form, "slideshowInterval").Value = 2;
            Assert.Contains("setInterval(nextDiv, 2000)", Click(form, "autoSlideButton_click", page));
            var counter = Harness.Get<Label>(form, "slideshowTransitionCounter");
            Assert.Equal("2", counter.Text);
            Assert.True(Harness.Pump(() => counter.Text == "1", 2000));
            // The check pumps with a condition that is never true, so it waits out the whole 1500.
            // The label must still read "1" afterwards, which shows that stopping also halts the
            // on-screen countdown.
            Assert.Equal("clearInterval(window.autoAdvance);", Click(form, "stopSlideButton_click", page));
            Harness.Pump(() => false, 1500);
            Assert.Equal("1", counter.Text);
            form.Close();
        }

        [Fact]
        public void SlideshowsFromOneFolderGetNumberedNamesAndBlankingStopsTheCountdown()
        {
            var form = Harness.NewForm();
            string name = Path.GetFileName(AddSlideshow(form));
            // Passing the existing folder skips making pictures and chooses the same three files
            // again, so both entries come from one folder.
            AddSlideshow(form, Properties.Settings.Default.SlideshowFilesPath);
            Assert.Equal(new[] { name + "  (Slideshow)", name + " 1 (Slideshow)" }, form.songsCombo.Items.Cast<string>());

            form.songsCombo.SelectedIndex = 1;
            On(form, "SendToMainScreen_click");
            var page = Form1.BibleProjectionScreen.webView21;
            // Blanking while auto-advance runs must clear the page interval, fade the page to
            // opacity 0 as its last script, and disable the form's SlideshowTimer.
            On(form, "autoSlideButton_click");
            On(form, "FadeToBlank_click");
            Assert.Contains("clearInterval(window.autoAdvance);", page.Scripts);
            Assert.Contains("opacity = '0'", page.Scripts.Last());
            Assert.False(Harness.Get<Timer>(form, "SlideshowTimer").Enabled);
            form.Close();
        }

        [Fact]
        public void PowerPointShowIsSteppedAdvancedAndBlacked()
        {
            var form = Harness.NewForm();
            // A show.pptx with three slide parts, picked in the PowerPoint file dialog; the
            // running-order entry is its bare file name.
            AddPowerPoint(form, MakePptx(3));
            form.songsCombo.SelectedItem = "show.pptx";
            On(form, "SendToMainScreen_click");
            // The PowerPoint slide-show view is read from the form's private oSlideShowView field,
            // and the show starts at slide 1.
            var view = Harness.Get<PPT.SlideShowView>(form, "oSlideShowView");
            Assert.Equal(1, view.CurrentShowPosition);
            Shows(form.previewBrowser.webView21, "PowerPoint showing on main screen");
            // Each step is "handler expected-position": next twice reaches 3, previous goes back
            // to 2, and restart returns to 1.
            foreach (string step in new[] { "nextPptSlide_click 2", "nextPptSlide_click 3", "previousPptSlide_click 2", "restartPpt_click 1" })
            {
                On(form, step.Split(' ')[0]);
                Assert.Equal(step.Split(' ')[1], view.CurrentShowPosition.ToString());
            }

            // With a 1-second interval, auto-advance must move slide 1 to 2 within 2500. The
            // transition counter reads "1" after that move.
            Harness.Get<NumericUpDown>(form, "pptInterval").Value = 1;
            On(form, "autoAdvancePpt_click");
            Assert.True(Harness.Pump(() => view.CurrentShowPosition == 2, 2500));
            Assert.Equal("1", Harness.Get<Label>(form, "pptTransitionCounter").Text);
            // FadeToBlank toggles the show: the first call blacks the screen and stops PptTimer,
            // and the second call sets the show running again.
            On(form, "FadeToBlank_click");
            Assert.Equal(PPT.PpSlideShowState.ppSlideShowBlackScreen, view.State);
            Assert.False(Harness.Get<Timer>(form, "PptTimer").Enabled);
            On(form, "FadeToBlank_click");
            Assert.Equal(PPT.PpSlideShowState.ppSlideShowRunning, view.State);
            form.Close();
        }

        /// <summary>
        /// -1 writes plain text that is not a zip, and 0 writes a zip with no slide parts. Both
        /// must raise exactly one dialog and leave objPres null.
        /// </summary>
        [Theory]
        [InlineData(-1)]
        [InlineData(0)]
        public void AFileThatIsNoShowGivesTheInstallMessage(int slides)
        {
            var form = Harness.NewForm();
            AddPowerPoint(form, MakePptx(slides));
            form.songsCombo.SelectedIndex = 0;
            // Answered is cleared so that Assert.Single counts only the dialog raised by sending
            // the file.
            Harness.Answered.Clear();
            Harness.AnswerNextDialog(DialogResult.OK);
            On(form, "SendToMainScreen_click");
            Assert.Single(Harness.Answered);
            Assert.Null(Harness.Get<PPT.Presentation>(form, "objPres"));
            form.Close();
        }

        [Fact]
        public void GuitarButtonOpensThePerformerViewOfTheChordSongs()
        {
            var form = Harness.NewForm();
            // "Plain" gets null chords, so only the two songs with chord data reach the performer
            // song list, in meeting order.
            foreach (string title in new[] { "Amazing Grace", "Plain", "Be Thou My Vision" })
                form.SaveSongAndAddToMeeting(NewSong(title, title == "Plain" ? null : "<h2>" + title + "</h2>G C D"));
            On(form, "DyslexiaButton_click");
            var pf = Harness.Get<PerformForm>(form, "pf");
            Assert.True(Harness.Pump(() => pf.Visible));
            var sheet = Harness.Get<WebView2>(pf, "webView21");
            var songs = Harness.Get<Panel>(pf, "panSongsList");
            Assert.Equal(new[] { "Amazing Grace", "Be Thou My Vision" }, songs.Controls.Cast<Control>().Select(c => c.Text));
            Shows(sheet, "<h2>Amazing Grace");

            var next = Harness.Get<Button>(pf, "btNextSong");
            // Moving to the last song must hide the next button.
            On(pf, "btNextSong_Click");
            Shows(sheet, "<h2>Be Thou My Vision");
            Assert.False(next.Visible);
            // The first list button is passed as the sender, so the handler picks the song from
            // the button clicked. On the first song, next shows again and previous hides.
            On(pf, "BtnSong_Click", songs.Controls[0]);
            Shows(sheet, "<h2>Amazing Grace");
            Assert.True(next.Visible && !Harness.Get<Button>(pf, "btPreviousSong").Visible);
            On(pf, "btNextSong_Click");
            Shows(sheet, "<h2>Be Thou My Vision");
            On(pf, "btPreviousSong_Click");
            Shows(sheet, "<h2>Amazing Grace");

            // With a delay of 5, the cbScrollDelay combo counts down and shows "4" within 2000.
            // The down click is not sent until the count runs out, within 6000.
            Properties.Settings.Default.ScrollDelayChordsheet = 5;
            On(pf, "btScrollDown_Click");
            Assert.True(Harness.Pump(() => Harness.Get<ComboBox>(pf, "cbScrollDelay").Text == "4", 2000));
            Assert.DoesNotContain("document.getElementById('down').click()", sheet.Scripts);
            Assert.True(Harness.Pump(() => sheet.Scripts.LastOrDefault() == "document.getElementById('down').click()", 6000));
            Properties.Settings.Default.ScrollDelayChordsheet = 10;
            On(pf, "btScrollTop_Click");
            Assert.Equal("document.getElementById('top').click()", sheet.Scripts.Last());
            // Both the current minute and the minute before are accepted, in case a minute
            // boundary passes between the clock label's update and this check.
            Assert.Contains(Harness.Get<Label>(pf, "lbRTC").Text, new[] { DateTime.Now.AddMinutes(-1).ToShortTimeString(), DateTime.Now.ToShortTimeString() });

            On(pf, "btNextSong_Click");
            // The first list button is kept so the test can check below that deleting rebuilds the
            // list.
            var button = songs.Controls[0];
            On(pf, "PerformForm_Resize");
            Harness.AnswerNextDialog(DialogResult.Yes);
            // Deleting the current song, Be Thou My Vision, after a Yes answer leaves only Amazing
            // Grace. The kept button is disposed, which shows that the list is rebuilt with new
            // buttons rather than having one button removed.
            On(pf, "btDelete_Click");
            Assert.Equal("Amazing Grace", songs.Controls.Cast<Control>().Single().Text);
            Assert.True(button.IsDisposed);
            pf.Close();
            form.Close();
        }

        /// <summary>
        /// Null and empty chord data both count as having no chords. The meeting also holds a
        /// PowerPoint item, which is not a chord song either.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void GuitarButtonWithoutChordSongsSaysSo(string chords)
        {
            var form = Harness.NewForm();
            AddPowerPoint(form, MakePptx(1));
            form.SaveSongAndAddToMeeting(NewSong("Plain", chords));
            Harness.Answered.Clear();
            Harness.AnswerNextDialog(DialogResult.OK);
            On(form, "DyslexiaButton_click");
            // One dialog is shown and no PerformForm is created.
            Assert.Single(Harness.Answered);
            Assert.Null(Harness.Get<PerformForm>(form, "pf"));
            form.Close();
        }

        static void Shows(WebView2 view, string text)
        {
            // On failure the document text is the assertion message, so a mismatch shows what the
            // page actually held.
            Assert.True(Harness.Pump(() => view.DocumentText.Contains(text)), view.DocumentText);
        }

        static Song NewSong(string title, string chords)
        {
            // A one-part song with a single line; only Title and ChordsData vary between callers.
            return new Song { Title = title, AugmentedTitle = title + " (x)", Author = "", Copyright = "", CCLI = "", ItemKeys = new List<string> { "Verse 1" }, Items = new Dictionary<string, List<string>> { { "Verse 1", new List<string> { "la" } } }, ChordsData = chords };
        }

        static void On(object target, string handler, object sender = null)
        {
            // The sender defaults to null, and EventArgs.Empty is always passed as the event args.
            Harness.Call(target, handler, sender, EventArgs.Empty);
        }

        static string Click(Form1 form, string handler, WebView2 page)
        {
            // Returns the last script recorded on the page after the handler runs, so callers
            // assert on the script that handler sent.
            On(form, handler);
            return page.Scripts.Last();
        }

        // Pictures a, b and c in a new folder, chosen together in the slideshow button's file dialog.
        static string AddSlideshow(Form1 form, string folder = null)
        {
            // With a folder given, its pictures are reused and none are created.
            if (folder == null)
            {
                folder = Path.Combine(Harness.NewFolder(), "pics");
                Directory.CreateDirectory(folder);
                foreach (string name in new[] { "a", "b", "c" })
                    using (var picture = new Bitmap(4, 4))
                        picture.Save(Path.Combine(folder, name + ".png"), System.Drawing.Imaging.ImageFormat.Png);
            }
            // The dialog opens in SlideshowFilesPath, so the bare file names typed into it resolve
            // to this folder.
            Properties.Settings.Default.SlideshowFilesPath = folder;
            // Each name is quoted, which selects all three pictures at once in the file-name box.
            ChooseInNextFileDialog("\"a.png\" \"b.png\" \"c.png\"");
            On(form, "slideshowBrowseButton_click");
            return folder;
        }

        static void AddPowerPoint(Form1 form, string file)
        {
            // The PowerPoint dialog opens in the file's folder, so only the file name is typed.
            Properties.Settings.Default.PowerPointFilesPath = Path.GetDirectoryName(file);
            ChooseInNextFileDialog(Path.GetFileName(file));
            On(form, "powerpointBrowseButton_click");
        }

        // A show.pptx holding that many slides; -1 gives a file that is no zip at all.
        static string MakePptx(int slides)
        {
            string folder = Harness.NewFolder(), file = Path.Combine(folder, "show.pptx");
            if (slides < 0)
            {
                File.WriteAllText(file, "not a presentation");
                return file;
            }
            // The archive holds only ppt/slides/slideN.xml parts, one per requested slide; with 0
            // there are none.
            string content = Path.Combine(folder, "content"), slidesFolder = Directory.CreateDirectory(Path.Combine(content, "ppt", "slides")).FullName;
            for (int i = 1; i <= slides; i++)
                File.WriteAllText(Path.Combine(slidesFolder, "slide" + i + ".xml"), "<p:sld xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"><p:cSld/></p:sld>");
            // The content folder sits beside show.pptx rather than containing it, so the zip does
            // not try to include itself.
            ZipFile.CreateFromDirectory(content, file);
            return file;
        }

        // Types the names into Mono's open-file dialog and presses Open, as the operator would.
        static void ChooseInNextFileDialog(string names)
        {
            var timer = new Timer { Interval = 1000 };   // Mono's file dialog hangs when closed while its thumbnail thread runs
            timer.Tick += (s, e) =>
            {
                // The first modal open form is taken to be the dialog. Until one appears, each
                // tick returns and the timer keeps polling.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // The timer is stopped before filling in the dialog, so a later tick cannot answer
                // another modal form.
                timer.Stop();
                // The editable drop-down combo is the file-name box.
                All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = names;
                // The "&" is removed so the mnemonic form "&Open" still matches.
                All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
            timer.Start();
        }

        static IEnumerable<Control> All(Control control)
        {
            // Flattens the control tree depth-first, listing each control before its children, so
            // nested dialog controls are found too.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
