/*
 * Records audio through an AudioRecorder and lets the operator stop the take and save it as a WAV
 * file, with a volume meter fed by polling. The recorder field is static, so a take stopped in one
 * RecorderForm can still be saved from the next one. Each handler updates the recording flag or
 * status text and then calls SetButtons, which works out all three buttons from that flag and
 * AudioRecorder.IsSaved.
 */
using NAudio.Gui;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorlaNex
{
    internal class RecorderForm : Form
    {
        /// <summary>
        /// Set true at the end of the constructor and false when the window closes, so other
        /// classes can tell whether a recorder window exists.
        /// </summary>
        internal static bool formCreated = false;
        private static AudioRecorder recorder = new AudioRecorder();
        private bool recording = false;
        private Button recordButton = new Button();
        private Button stopButton = new Button();
        private Button saveButton = new Button();
        private VolumeMeter volumeMeter = new VolumeMeter();
        private Label statusLabel = new Label();
        private Timer meterTimer = new Timer();

        public RecorderForm()
        {
            recordButton.Text = "Record";
            recordButton.Location = new Point(12, 12);
            recordButton.Click += new EventHandler(recordButton_Click);
            stopButton.Text = "Stop";
            stopButton.Location = new Point(93, 12);
            stopButton.Click += new EventHandler(stopButton_Click);
            saveButton.Text = "Save";
            saveButton.Location = new Point(174, 12);
            saveButton.Click += new EventHandler(saveButton_Click);
            volumeMeter.Orientation = Orientation.Horizontal;
            volumeMeter.MaxDb = 0;
            volumeMeter.ForeColor = Color.LimeGreen;
            volumeMeter.Location = new Point(12, 45);
            volumeMeter.Size = new Size(237, 20);
            statusLabel.Location = new Point(12, 72);
            statusLabel.Size = new Size(237, 20);
            statusLabel.Text = "Not recording";
            meterTimer.Interval = 50;
            // Every 50 ms, about 20 times a second, the meter takes the recorder's Peak; the timer
            // runs only from a successful start until StopRecording.
            meterTimer.Tick += (s, e) => volumeMeter.Amplitude = recorder.Peak;

            Text = "Recorder";
            ClientSize = new Size(261, 100);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            TopMost = false;
            ShowInTaskbar = true;
            Controls.AddRange(new Control[] { recordButton, stopButton, saveButton, volumeMeter, statusLabel });
            FormClosed += new FormClosedEventHandler(RecorderForm_FormClosed);
            SetButtons();
            formCreated = true;
        }

        private void recordButton_Click(object sender, EventArgs e)
        {
            // Each take gets a fresh recorder, so a later Save writes this take and not an earlier
            // one.
            recorder = new AudioRecorder();
            try
            {
                recorder.Start();
            }
            catch (Exception ex)
            {
                // When Start throws, recording stays false and the timer is not started, so the
                // buttons stay in the idle state.
                MessageBox.Show("No recording device available: " + ex.Message);
                statusLabel.Text = "Not recording";
                SetButtons();
                return;
            }
            recording = true;
            meterTimer.Start();
            statusLabel.Text = "Recording...";
            SetButtons();
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            StopRecording();
            statusLabel.Text = "Stopped, not saved";
            SetButtons();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "WAV files|*.wav";
                dialog.FileName = "Meeting " + DateTime.Now.ToString("yyyy-MM-dd HH.mm") + ".wav";
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                recorder.Save(dialog.FileName);
                statusLabel.Text = "Saved " + System.IO.Path.GetFileName(dialog.FileName);
            }
            SetButtons();
        }

        private void StopRecording()
        {
            recorder.Stop();
            recording = false;
            meterTimer.Stop();
            // The stopped timer no longer updates the meter, so it is zeroed here rather than left
            // at the last peak.
            volumeMeter.Amplitude = 0;
        }

        private void SetButtons()
        {
            recordButton.Enabled = !recording;
            stopButton.Enabled = recording;
            // Saving needs a stopped recorder; IsSaved is read from the class, not from the
            // current recorder instance.
            saveButton.Enabled = !recording && !AudioRecorder.IsSaved;
        }

        private void RecorderForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A take still running is stopped before the window goes, and the timer is disposed
            // here because it is not among the form's controls.
            if (recording) StopRecording();
            meterTimer.Dispose();
            formCreated = false;
        }
    }
}
