/*
 * Checks Form1's about box and tip-of-the-day window by calling its handlers by name through
 * Harness and reading its controls. The about test waits for the title to report the refused
 * licence, clicks About and looks for the assembly's version among the box's controls. The tips
 * test writes two blank PNGs, 20 and 30 pixels wide, into the tips folder. It then opens the tips
 * either at startup with a fresh Form1 or through the help button, and checks that Next swaps the
 * picture and that unchecking the box clears the startup setting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorlaNex;
using Xunit;

namespace TorlaNex.Tests
{
    public class AboutTipsTests
    {
        [Fact]
        public void AboutBoxShowsTheLicencesVersion()
        {
            var form = Harness.NewForm();
            // The title must reach "Licence refused" before About is clicked, and the current
            // title is the failure message if it never does.
            Assert.True(Harness.Pump(() => form.Text.Contains("Licence refused"), 8000), form.Text);
            Harness.Call(form, "aboutButton_Click", null, EventArgs.Empty);
            var about = Harness.Get<AboutBox1>(form, "aboutBox");
            Assert.True(about.Visible);
            // The version is taken from Form1's own assembly, and the text is searched across all
            // the box's direct controls joined with spaces.
            Assert.Contains("Version " + typeof(Form1).Assembly.GetName().Version, string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text)));
            about.Close();
            form.Close();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TipsShowAPictureNextMovesOnAndTheBoxTurnsThemOff(bool atStartup)
        {
            Directory.CreateDirectory(TipOfTheDay.helpTipsPath);
            new Bitmap(20, 10).Save(Path.Combine(TipOfTheDay.helpTipsPath, "1.png"));
            new Bitmap(30, 10).Save(Path.Combine(TipOfTheDay.helpTipsPath, "2.png"));
            var form = Harness.NewForm();
            // Turned on before the startup case builds a fresh Form1, and that case then expects
            // the tips to open with no click.
            Properties.Settings.Default.ShowStartupTips = true;
            if (atStartup)
            {
                form.Close();
                form = new Form1();
                form.Show();
            }
            else Harness.Call(form, "helpButton_Click", null, EventArgs.Empty);

            TipOfTheDay tips = null;
            Assert.True(Harness.Pump(() => (tips = Application.OpenForms.OfType<TipOfTheDay>().FirstOrDefault(t => t.Visible)) != null, 15000));
            var picture = Harness.Get<PictureBox>(tips, "pictureBox1");
            int width = picture.Image.Width;
            Harness.Call(tips, "NextTipButton_Click", null, EventArgs.Empty);
            // The two pictures are 20 and 30 wide, so after Next the width must be the other one:
            // a shown 20 gives 50 - 20 = 30.
            Assert.Equal(50 - width, picture.Image.Width);
            Harness.Get<CheckBox>(tips, "cbShowTips").Checked = false;
            Assert.False(Properties.Settings.Default.ShowStartupTips);
            tips.Close();
            form.Close();
            Directory.Delete(TipOfTheDay.helpTipsPath, true);
        }
    }
}
