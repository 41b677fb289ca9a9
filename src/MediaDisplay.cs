/*
 * Projects a media file full screen on the projection screen, using a borderless form that hosts a
 * Windows Media Player control. Create loads a file and starts playback. It also starts a
 * half-second timer that keeps a caller's trackbar (as a 0-100 percentage) and two time labels
 * beside it in step with playback. SetPosition maps the trackbar back to a play position. The
 * transport methods ask the player whether a command is available before running it, and
 * OnProjectionScreen records whether the form has been shown through this class.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using WMPLib;
using AxWMPLib;

namespace TorlaNex
{
    partial class MediaDisplay : Form
    {
        private System.ComponentModel.IContainer components;

        internal bool OnProjectionScreen { get; private set; }
        internal MediaDisplay()
        {
            // Required for Windows Form Designer support
            components = null;
            InitializeComponent();
            // With autoStart off, assigning URL in Create only loads the file, and the explicit
            // Play call is what starts it.
            axWindowsMediaPlayer1.settings.autoStart = false;
            // Subscribed once here, so repeated Create calls, which restart the timer, never add
            // duplicate handlers.
            positionTimer.Tick += positionTimer_Tick;
        }

        System.Windows.Forms.TrackBar trackbar;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so the tick handler can touch the trackbar
        /// and labels directly; 500 ms gives two updates a second.
        /// </summary>
        System.Windows.Forms.Timer positionTimer = new System.Windows.Forms.Timer { Interval = 500 };
        internal void Create(string file, TrackBar tbar)
        {
            // The trackbar is kept for the tick handler and SetPosition; its parent must hold
            // controls named lbElapsedTime and lbTotalTime.
            trackbar = tbar;
            if (axWindowsMediaPlayer1 != null) Stop();
            axWindowsMediaPlayer1.URL = file;
            Play();
            positionTimer.Start();
        }

        private void positionTimer_Tick(object sender, EventArgs e)
        {
            // The trackbar (0-100) and the time labels beside it follow the player.
            IWMPMedia media = axWindowsMediaPlayer1.currentMedia;
            if (trackbar == null || media == null) return;
            // Example: 30 s into a 120 s file gives 30 * 100 / 120 = 25; the duration check avoids
            // dividing by zero while the length is still unknown.
            if (media.duration > 0) trackbar.Value = (int)(axWindowsMediaPlayer1.Ctlcontrols.currentPosition * 100 / media.duration);
            trackbar.Parent.Controls["lbElapsedTime"].Text = axWindowsMediaPlayer1.Ctlcontrols.currentPositionString;
            trackbar.Parent.Controls["lbTotalTime"].Text = media.durationString;
        }

        /// <summary>
        /// Yields an empty string instead of throwing when the URL cannot be read, which ToggleFade
        /// treats as nothing loaded.
        /// </summary>
        internal string mediaFile
        { get { try { return axWindowsMediaPlayer1.URL.ToString(); } catch { return ""; } } }

        internal void PlayPause()
        {
            if (axWindowsMediaPlayer1.playState == WMPPlayState.wmppsPlaying) axWindowsMediaPlayer1.Ctlcontrols.pause(); else axWindowsMediaPlayer1.Ctlcontrols.play();
        }

        internal void Play()
        {
            // The Ctlcontrols indexer reports whether a command is currently available, so each
            // transport method does nothing rather than fail when it is not.
            if (axWindowsMediaPlayer1.Ctlcontrols["play"]) axWindowsMediaPlayer1.Ctlcontrols.play();
            // Shows the player's full control bar and keeps the projection form above other
            // windows.
            axWindowsMediaPlayer1.uiMode = "full";
            TopMost = true;
        }

        internal void Pause()
        {
            if (axWindowsMediaPlayer1.Ctlcontrols["pause"]) axWindowsMediaPlayer1.Ctlcontrols.pause();
        }

        internal bool IsPaused()
        {
            // Returns false whenever play is unavailable, for example when nothing is loaded.
            if (axWindowsMediaPlayer1.Ctlcontrols["play"])
            {
                return axWindowsMediaPlayer1.playState == WMPPlayState.wmppsPaused;
            }
            return false;
        }

        internal void Stop()
        {
            if (axWindowsMediaPlayer1.Ctlcontrols["stop"]) axWindowsMediaPlayer1.Ctlcontrols.stop();
        }

        internal void Rewind()
        {
            if (axWindowsMediaPlayer1.Ctlcontrols["fastReverse"]) axWindowsMediaPlayer1.Ctlcontrols.fastReverse();
        }

        internal void FastForward()
        {
            if (axWindowsMediaPlayer1.Ctlcontrols["fastForward"]) axWindowsMediaPlayer1.Ctlcontrols.fastForward();
        }

        internal void RewindToStart()
        {
            if (axWindowsMediaPlayer1.Ctlcontrols["currentPosition"]) axWindowsMediaPlayer1.Ctlcontrols.currentPosition = 0;
        }

        internal void SetPosition()
        {
            IWMPMedia media = axWindowsMediaPlayer1.currentMedia;
            // Inverse of the tick mapping: a trackbar value of 25 on a 120 s file seeks to 25 *
            // 120 / 100 = 30 s.
            if (trackbar != null && media != null && media.duration > 0)
                axWindowsMediaPlayer1.Ctlcontrols.currentPosition = trackbar.Value * media.duration / 100;
        }

        internal bool ToggleFade(bool fadeToBlank)
        {
            // Refuses (false) when nothing is loaded.
            if (string.IsNullOrEmpty(mediaFile)) return false;
            // Hiding the player control leaves only the bare borderless form on the projection
            // screen; passing false shows the player again.
            axWindowsMediaPlayer1.Visible = !fadeToBlank;
            return true;
        }

        private void axWindowsMediaPlayer1_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            // Each switch into the playing state puts the player back into full-screen mode.
            if (axWindowsMediaPlayer1.playState == WMPPlayState.wmppsPlaying)
            {
                axWindowsMediaPlayer1.fullScreen = true;
            }
        }

        /// <summary>
        /// OnProjectionScreen is kept in step with the form's visibility by ShowScreen, HideScreen and CloseScreen.
        /// </summary>
        internal void ShowScreen()
        {
            OnProjectionScreen = true;
            Show();
        }

        internal void HideScreen()
        {
            OnProjectionScreen = false;
            Hide();
        }

        internal void CloseScreen()
        {
            OnProjectionScreen = false;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> if managed resources should be disposed; otherwise, <see langword="false" />.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaDisplay));
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(0, 0);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.TabIndex = 0;
            this.axWindowsMediaPlayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.axWindowsMediaPlayer1_PlayStateChange);
            // 
            // MediaDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MediaDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MediaDisplay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MediaDisplay_FormClosing);
            this.Shown += new System.EventHandler(this.MediaDisplay_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);
            this.ShowInTaskbar = false;

        }
        #endregion

        private void MediaDisplay_Shown(object sender, EventArgs e)
        {
            // The form is moved onto the projection screen's bounds first, so maximising fills
            // that screen rather than the one it opened on.
            Bounds = Helper.ProjectionScreen.Bounds;
            WindowState = FormWindowState.Maximized;
        }

        private void MediaDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
