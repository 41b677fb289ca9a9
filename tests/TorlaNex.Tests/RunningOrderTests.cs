using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LiteDB;
using TorlaNex;
using TorlaNex.Properties;
using Xunit;

namespace TorlaNex.Tests
{
    public class RunningOrderTests
    {
        [Fact]
        public void TypingInSearchBoxFiltersDatabaseSongsAndReturnOrAddPutsOneInTheRunningOrder()
        {
            var form = FormWithSongs(false, "Amazing Grace", "River Of Grace", "Evening Hymn");
            var box = form.databaseSongsCombo;
            box.Text = "";
            SearchKey(form, Keys.Return);
            Assert.Empty(Order(form));

            box.Text = "grace";
            SearchKey(form, Keys.E);
            Assert.Equal(new[] { "grace", "Amazing Grace (La)", "River Of Grace (La)" }, box.Items.Cast<string>());
            box.SelectedIndex = 2;
            SearchKey(form, Keys.Return);
            box.Text = "hymn";
            SearchKey(form, Keys.N);
            box.SelectedIndex = 1;
            Harness.Call(form, "addSongToMeeting_click", null, EventArgs.Empty);
            Assert.Equal(new[] { "River Of Grace (La)", "Evening Hymn (La)" }, Order(form));
            Assert.Equal("River Of Grace", Form1.g_song.Title);
            form.Close();
        }

        [Fact]
        public void DustbinRemoveButtonAndDeleteKeyRemoveItemsAndDeleteCanDropOneSlide()
        {
            var form = FormWithSongs(true, "A1", "B1", "C1");
            var order = Harness.Get<ListBox>(form, "songsCombo");
            var slides = new Song { Title = "pics ", AugmentedTitle = "pics  (Slideshow)", Author = "", Copyright = "", Background = "",
                ItemKeys = new List<string> { "Picture0", "Picture1" },
                Items = new Dictionary<string, List<string>> { { "Picture0", new List<string> { "a.png" } }, { "Picture1", new List<string> { "b.png" } } } };
            Form1.g_songs.Add(slides.AugmentedTitle, slides);
            order.Items.Add(slides.AugmentedTitle);

            order.SelectedIndex = 0;
            Harness.Call(form, "removeSongButton_click", null, EventArgs.Empty);
            Assert.Equal(0, order.SelectedIndex);
            Harness.Get<Button>(form, "button_removeSongFromMeeting").PerformClick();
            Harness.Key(form, "versesCombo_KeyDown", Keys.Delete);
            Assert.Equal(new[] { slides.AugmentedTitle }, Order(form));

            form.versesCombo.SelectedIndex = 1;
            Harness.AnswerNextDialog(DialogResult.No);
            Harness.Key(form, "versesCombo_KeyDown", Keys.Delete);
            Assert.Equal(new[] { "Picture0" }, Form1.g_songs[slides.AugmentedTitle].ItemKeys);
            Harness.AnswerNextDialog(DialogResult.Yes);
            Harness.Key(form, "versesCombo_KeyDown", Keys.Delete);
            Assert.Empty(Order(form));
            Harness.Key(form, "versesCombo_KeyDown", Keys.Delete);
            form.Close();
        }

        [Fact]
        public void CtrlDDeletesTheSongFromTheDatabaseOnlyAfterYes()
        {
            var form = FormWithSongs(false, "Amazing Grace", "Evening Hymn");
            foreach (var answer in new[] { DialogResult.No, DialogResult.Yes })
            {
                form.databaseSongsCombo.SelectedItem = "Evening Hymn (La)";
                Harness.AnswerNextDialog(answer);
                SearchKey(form, Keys.Control | Keys.D);
                Assert.StartsWith("Delete song?", Harness.Answered.Last());
            }
            Assert.Equal(new[] { "Amazing Grace (La)" }, Form1.ListSongsInDatabase());
            Assert.Equal(new[] { "Amazing Grace (La)" }, form.databaseSongsCombo.Items.Cast<string>());
            form.Close();
        }

        [Fact]
        public void DraggingAnItemReordersTheRunningOrderAndTheOrderSurvivesARestart()
        {
            var form = FormWithSongs(true, "A1", "B1", "C1");
            var order = Harness.Get<ListBox>(form, "songsCombo");
            Harness.Call(order, "OnMouseDown", AtItem(order, 1));
            Harness.Call(order, "OnMouseMove", AtItem(order, 0));
            Harness.Call(order, "OnMouseUp", AtItem(order, 0));
            var moved = new[] { "B1 (La)", "A1 (La)", "C1 (La)" };
            Assert.Equal(moved, Order(form));
            Assert.Equal("B1", Form1.g_song.Title);
            form.Close();

            Harness.NewForm(keepDatabases: true).Close();
            Assert.Equal(moved, Form1.g_songs.Keys);
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(13, false)]
        public void RunningOrderComesBackOnlyWhenYoungerThanRetainMeetingHours(int hoursOld, bool restored)
        {
            FormWithSongs(true, "A1", "B1").Close();
            File.SetLastWriteTime(Form1.tempDb, DateTime.Now.AddHours(-hoursOld));
            Harness.NewForm(keepDatabases: true).Close();
            Assert.Equal(restored ? new[] { "A1 (La)", "B1 (La)" } : new string[0], Form1.g_songs.Keys);
        }

        [Fact]
        public void ClosingSavesTheFontSizes()
        {
            var names = new[] { "PreviewScreenFontSize", "ProjectionScreenFontSize", "PreviewScreenBibleFontSize", "ProjectionScreenBibleFontSize" };
            var fields = new[] { "m_previewfontSize", "m_projectionfontSize", "m_fontSizeBiblePreview", "m_fontSizeBibleProjection" };
            var before = names.Select(n => Settings.Default[n]).ToArray();
            var form = Harness.NewForm();
            for (int i = 0; i < fields.Length; i++)
                form.GetType().GetField(fields[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, 4.5 + i);
            form.Close();
            try
            {
                Assert.Equal(new[] { "4.5", "5.5", "6.5", "7.5" }, names.Select(n => (string)Settings.Default[n]));
                var saved = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData))
                    .GetFiles("user.config", SearchOption.AllDirectories).OrderBy(f => f.LastWriteTime).Last();
                Assert.Contains("<value>7.5</value>", File.ReadAllText(saved.FullName));
            }
            finally
            {
                for (int i = 0; i < names.Length; i++) Settings.Default[names[i]] = before[i];
            }
        }

        static Form1 FormWithSongs(bool inRunningOrder, params string[] titles)
        {
            string folder = Harness.NewFolder();
            Form1.songDb = Path.Combine(folder, "SongData2.db");
            Form1.tempDb = Path.Combine(folder, "CurrentSongs.db");
            using (var db = new LiteDatabase(Form1.songDb))
                foreach (string title in titles)
                    db.GetCollection<Song>("songs").Insert(new Song { Title = title, AugmentedTitle = title + " (La)", Author = "", Copyright = "", CCLI = "", Background = "",
                        ItemKeys = new List<string> { "Verse 1" }, Items = new Dictionary<string, List<string>> { { "Verse 1", new List<string> { "La" } } } });
            var form = Harness.NewForm(keepDatabases: true);
            if (inRunningOrder)
                foreach (string title in titles)
                {
                    form.databaseSongsCombo.SelectedItem = title + " (La)";
                    Harness.Call(form, "addSongToMeeting_click", null, EventArgs.Empty);
                }
            return form;
        }

        static void SearchKey(Form1 form, Keys key)
        {
            Harness.Call(form, "DatabaseSongsCombo_KeyUp", form.databaseSongsCombo, new KeyEventArgs(key));
        }

        static string[] Order(Form1 form)
        {
            return Harness.Get<ListBox>(form, "songsCombo").Items.Cast<string>().ToArray();
        }

        static MouseEventArgs AtItem(ListBox list, int index)
        {
            var r = list.GetItemRectangle(index);
            return new MouseEventArgs(MouseButtons.Left, 1, r.X + 10, r.Y + r.Height / 2, 0);
        }
    }
}
