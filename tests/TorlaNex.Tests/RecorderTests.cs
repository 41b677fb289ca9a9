using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NAudio.Wave;
using TorlaNex;
using Xunit;

namespace TorlaNex.Tests
{
    public class RecorderTests
    {
        static AudioRecorder Recorder()
        {
            return (AudioRecorder)typeof(RecorderForm).GetField("recorder", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>Types the path into the next save dialog and presses its Save button, as the operator would.</summary>
        static void SaveNextFileAs(string path)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                All(dialog).OfType<ComboBox>().First(c => c.Text.EndsWith(".wav")).Text = path;
                All(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
        }

        static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void ClosingWithUnsavedRecordingAsksAndTheRecorderSavesItAsWav()
        {
            var form = Harness.NewForm();
            string folder = Harness.NewFolder();
            try
            {
                Harness.Call(form, "recordButton_click", null, EventArgs.Empty);
                Harness.Call(form, "recordButton_click", null, EventArgs.Empty);
                Assert.Single(Application.OpenForms.OfType<RecorderForm>());
                var recForm = Harness.Get<RecorderForm>(form, "recForm");
                Recorder().Open(new WaveFormat(8000, 16, 1));
                Recorder().AddSamples(new byte[1600], 1600);
                Recorder().AddSamples(new byte[1600], 1000);
                Harness.Call(recForm, "stopButton_Click", null, EventArgs.Empty);
                recForm.Close();
                Assert.False(AudioRecorder.IsSaved);

                int asked = Harness.Answered.Count;
                Harness.AnswerNextDialog(DialogResult.Yes);
                form.Close();
                Assert.Equal(asked + 1, Harness.Answered.Count);
                Assert.False(form.IsDisposed);
                recForm = Harness.Get<RecorderForm>(form, "recForm");
                Assert.True(recForm.Visible);

                SaveNextFileAs(Path.Combine(folder, "meeting.wav"));
                Harness.Call(recForm, "saveButton_Click", null, EventArgs.Empty);
                Assert.True(AudioRecorder.IsSaved);
                using (var reader = new WaveFileReader(Path.Combine(folder, "meeting.wav")))
                {
                    Assert.Equal(2600, reader.Length);
                }
                recForm.Close();
                form.Close();
                Assert.True(form.IsDisposed);
            }
            finally
            {
                if (!AudioRecorder.IsSaved) Recorder().Save(Path.Combine(folder, "left.wav"));
                foreach (var open in Application.OpenForms.OfType<RecorderForm>().ToList()) open.Close();
            }
        }

        [Fact]
        public void RecordWithoutInputDeviceEndsInMessage()
        {
            var form = Harness.NewForm();
            Harness.Call(form, "recordButton_click", null, EventArgs.Empty);
            var recForm = Harness.Get<RecorderForm>(form, "recForm");
            int asked = Harness.Answered.Count;
            Harness.AnswerNextDialog(DialogResult.OK);
            Harness.Call(recForm, "recordButton_Click", null, EventArgs.Empty);
            Assert.Equal(asked + 1, Harness.Answered.Count);
            Assert.True(AudioRecorder.IsSaved);
            Assert.True(Harness.Get<Button>(recForm, "recordButton").Enabled);
            recForm.Close();
            form.Close();
            Assert.True(form.IsDisposed);
        }
    }
}
