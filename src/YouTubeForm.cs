/*
 * Plays a video embed URL in a borderless, topmost window, either at a given place on the preview
 * screen or over the whole projection screen. The window holds a WebView2 showing a generated page
 * with the player in an iframe; each control method runs one page function through
 * ExecuteScriptAsync, and that function posts a command to the player with postMessage. The page
 * keeps its own play state, position and volume, and reads nothing back from the player.
 */
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace TorlaNex
{
    internal class YouTubeForm : Form
    {
        internal WebView2 webView21 = new WebView2();
        internal Uri Url { get; }
        internal bool OnProjectionScreen { get; private set; }
        private string page;

        public YouTubeForm(Form1 parent, string url)
        {
            // A malformed url throws here, before any of the window is built.
            Url = new Uri(url);
            FormBorderStyle = FormBorderStyle.None;
            TopMost = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            // The appended enablejsapi=1 lets the player accept the posted commands. The page
            // estimates position by adding 0.25 s every 250 ms while its playing flag is set.
            // Holding ff or rew seeks 5 s per 250 ms, never below 0, until endSeek. A fade moves
            // the volume by its step every 100 ms, clamped to 0..100, and stops at either end, so
            // a fade from 100 down takes 20 ticks, 2 s.
            page = @"<!DOCTYPE html><html><head><style type=""text/css"">
 html, body { margin: 0; width: 100%; height: 100%; overflow: hidden; background-color: black; }
 iframe { border: 0; width: 100%; height: 100%; }
</style></head><body>
<iframe id=""player"" src=""" + WebUtility.HtmlEncode(url) + @"?enablejsapi=1"" allow=""autoplay""></iframe>
<script>
var player = document.getElementById('player'), playing = false, time = 0, volume = 100, muted = false, seekTimer = null, fadeTimer = null;
setInterval(function() { if (playing) time += 0.25; }, 250);
function post(func, args) { player.contentWindow.postMessage(JSON.stringify({ event: 'command', func: func, args: args || [] }), '*'); }
function playPause() { playing = !playing; post(playing ? 'playVideo' : 'pauseVideo'); }
function stop() { playing = false; time = 0; post('stopVideo'); }
function seek(step) { endSeek(); seekTimer = setInterval(function() { time = Math.max(0, time + step); post('seekTo', [time, true]); }, 250); }
function ff() { seek(5); }
function rew() { seek(-5); }
function endSeek() { clearInterval(seekTimer); seekTimer = null; }
function home() { time = 0; post('seekTo', [0, true]); }
function mute() { muted = !muted; post(muted ? 'mute' : 'unMute'); }
function fadeVolume(step) { stopFade(); fadeTimer = setInterval(function() { volume = Math.min(100, Math.max(0, volume + step)); post('setVolume', [volume]); if (volume == 0 || volume == 100) stopFade(); }, 100); }
function stopFade() { clearInterval(fadeTimer); fadeTimer = null; }
</script></body></html>";
            webView21.Dock = DockStyle.Fill;
            Controls.Add(webView21);
            BibleForm.InitializeBrowser(webView21);
            BibleForm.ShowPage(webView21, page, "");
        }

        protected override bool ShowWithoutActivation => true;

        internal void ShowOnPreviewScreen(Point location, Size size)
        {
            Location = location;
            Size = size;
            Show();
            OnProjectionScreen = false;
        }

        internal void ShowOnProjectionScreen()
        {
            if (Helper.ProjectionScreen != null)
                Bounds = Helper.ProjectionScreen.Bounds;
            Show();
            OnProjectionScreen = true;
        }

        internal void HideScreen()
        {
            Hide();
            OnProjectionScreen = false;
        }

        internal void Reload()
        {
            // Loading the page again restarts the player and resets the page's playing, time and
            // volume values.
            webView21.NavigateToString(page);
        }

        internal void ToggleFade(bool fade)
        {
            // Only the player's visibility changes, so the black page shows while playback and
            // sound go on.
            webView21.ExecuteScriptAsync("player.style.visibility = '" + (fade ? "hidden" : "visible") + "';");
        }

        internal void PlayPause() => webView21.ExecuteScriptAsync("playPause()");
        internal void Stop() => webView21.ExecuteScriptAsync("stop()");
        /// <summary>
        /// FF and Rew start a repeating seek that runs until endSeek, which the MouseLeave handlers
        /// below call, so seeking lasts until the pointer leaves the control they are attached to.
        /// </summary>
        internal void FF() => webView21.ExecuteScriptAsync("ff()");
        internal void Rew() => webView21.ExecuteScriptAsync("rew()");
        internal void Home() => webView21.ExecuteScriptAsync("home()");
        internal void Mute() => webView21.ExecuteScriptAsync("mute()");
        internal void FadeVolumeUp() => webView21.ExecuteScriptAsync("fadeVolume(5)");
        internal void FadeVolumeDown() => webView21.ExecuteScriptAsync("fadeVolume(-5)");
        /// <summary>
        /// Halts a fade before it reaches 0 or 100, leaving the volume where it is.
        /// </summary>
        internal void VolumeFadeStop() => webView21.ExecuteScriptAsync("stopFade()");
        internal void Forward_MouseLeave(object sender, EventArgs e) => webView21.ExecuteScriptAsync("endSeek()");
        internal void Rewind_MouseLeave(object sender, EventArgs e) => webView21.ExecuteScriptAsync("endSeek()");
    }
}
