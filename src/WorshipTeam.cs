/*
 * Drives an embedded WebView2 browser that signs in to a worship-planning site, scrapes song links
 * from service pages and walks through them one by one, passing each chord page's HTML to the
 * parent form. It also renders the current song or slideshow as a clickable local page. The page's
 * scripts report back through web messages, carrying login details, a chosen song part or a key
 * change. Navigation events drive most of the work: each completed load is read as HTML,
 * classified by its page title, and may trigger the next song fetch. The shared state is the
 * captured `html`, the `songLinks` queue and the static `parsingSongLinks` flag.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace TorlaNex
{
    class WorshipTeam
    {
        /// <summary>
        /// Start page, loaded once the browser core has finished initialising.
        /// </summary>
        string currentUrl = "https://www2.worshipteam.com/service-list.php";
        /// <summary>
        /// Allows one automatic login submit per session; later login pages only get their fields
        /// filled unless a song fetch is running.
        /// </summary>
        bool firstRun = true;
        /// <summary>
        /// HTML of the last loaded page; the service-page scan below cuts it down in place, so it
        /// is not always a full document.
        /// </summary>
        internal string html { get; set; }
        internal WebView2 webView21 = new WebView2();
        /// <summary>
        /// Queue of relative song addresses; `FetchSongs` consumes it from the front.
        /// </summary>
        internal List<string> songLinks = new List<string>();
        internal string youTubeTitle = "";
        internal string youTubeLink = "";
        private Form1 m_parent;
        /// <summary>
        /// Static, so it is shared by every instance; while true, each completed non-login
        /// navigation starts the next fetch.
        /// </summary>
        internal static bool parsingSongLinks { get; set; } = false;

        public WorshipTeam(Form1 parent)
        {
            m_parent = parent;
            InitializeBrowser();
        }

        /// <summary>
        /// Builds the control, wires its four events and then creates the core with a
        /// per-application user data folder under the temp path. Setting `Source` has to wait for
        /// `CoreWebView2InitializationCompleted`, which fires after `EnsureCoreWebView2Async`.
        /// </summary>
        private async void InitializeBrowser()
        {
            webView21 = new WebView2();
            webView21.AllowExternalDrop = true;
            webView21.CreationProperties = null;
            webView21.DefaultBackgroundColor = Color.LightCyan;
            webView21.Name = "webView21";
            webView21.ZoomFactor = 1D;
            webView21.CoreWebView2InitializationCompleted += new EventHandler<CoreWebView2InitializationCompletedEventArgs>(webView21_CoreWebView2InitializationCompleted);
            webView21.NavigationCompleted += new EventHandler<CoreWebView2NavigationCompletedEventArgs>(webView21_NavigationCompleted);
            webView21.WebMessageReceived += new EventHandler<CoreWebView2WebMessageReceivedEventArgs>(WebView21_WebMessageReceived);
            webView21.SourceChanged += new EventHandler<CoreWebView2SourceChangedEventArgs>(WebView21_SourceChanged);
            webView21.Dock = DockStyle.Fill;
            string userDataFolder = Path.Combine(Path.GetTempPath(), Assembly.GetExecutingAssembly().GetName().Name);
            CoreWebView2Environment cwv2Environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
            await webView21.EnsureCoreWebView2Async(cwv2Environment);
        }

        private void WebView21_SourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
        {
            // A watch address is rewritten to its embed form, e.g. "watch?v=abc" becomes
            // "embed/abc", and the parent's grow button is highlighted.
            if (webView21.CoreWebView2.Source.Contains("https://www.youtube.com/watch?v"))
            {
                youTubeLink = webView21.CoreWebView2.Source;
                youTubeLink = youTubeLink.Replace("watch?v=", "embed/");
                m_parent.growButton.BackColor = Color.Yellow;
            }
        }

        private void webView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            webView21.Source = new Uri(currentUrl);
        }

        async void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // The script result comes back JSON-encoded, so escapes are removed and the
            // surrounding quote characters are stripped; e.g. "\"<html>…\"" becomes <html>….
            html = await webView21.ExecuteScriptAsync("document.documentElement.outerHTML;");            
            html = Regex.Unescape(html);
            html = html.Substring(1, html.Length - 2);

            if (html.Contains("WorshipTeam / Login"))
            {
                // With a stored username, both fields are filled using JSON-serialised values, so
                // quotes in them stay inside the JavaScript string literal.
                if (Properties.Settings.Default.Username.Length > 0)
                {
                    await webView21.ExecuteScriptAsync("document.getElementById('username').value = " + JsonConvert.SerializeObject(Properties.Settings.Default.Username) + ";");
                    await webView21.ExecuteScriptAsync("document.getElementById('password').value = " + JsonConvert.SerializeObject(Properties.Settings.Default.Password) + ";");

                    if (firstRun || WorshipTeam.parsingSongLinks)
                    {
                        firstRun = false;
                        webView21.CoreWebView2.ExecuteScriptAsync("document.getElementById('login-submit').click()");
                    }
                }
                else
                {
                    // With no stored username, a click handler is attached to the submit button;
                    // it posts the typed credentials, and the message handler saves them to
                    // settings.
                    webView21.CoreWebView2.ExecuteScriptAsync(getLoginDetails());
                }
            }
            else
            {
                if (html.Contains("WorshipTeam / Service List"))
                {
                }
                else if (html.Contains("WorshipTeam / Service"))
                {
                    // Each match cuts `html` past the link prefix, so the next `IndexOf` finds the
                    // following song. The loop stops when no further "song-obj" marker exists.
                    songLinks = new List<string>();

                    int pos1;
                    do
                    {
                        pos1 = html.IndexOf("class=\"song-obj\"");
                        if(pos1 > -1)
                        {
                            // Adding 23 moves past the quoted attribute prefix to the first
                            // character of the link.
                            pos1 += 23;  // class="song-obj" href="
                            html = html.Substring(pos1, html.Length-pos1);
                            int pos2 = html.IndexOf("\" song_id");
                            // The link ends just before the `song_id` attribute, and HTML-escaped
                            // ampersands are restored for use as an address.
                            string songLink = html.Substring(0, pos2).Trim().Replace("&amp;", "&");
                            songLinks.Add(songLink);
                            m_parent.growButton.BackColor = Color.Yellow;
                        }                        
                    } while (pos1 > 0);
                }
                else if (html.Contains("wchord_wlabels"))
                {
                    // Chord pages get the key-watch script, and their HTML goes to the parent
                    // form.
                    webView21.CoreWebView2.ExecuteScriptAsync(getKeyChange());
                    m_parent.ProcessDocument(html);
                }
            }
            // Chains the fetch loop: each loaded page that isn't a login page pulls the next
            // queued song while the flag is set.
            if (!html.Contains("WorshipTeam / Login") && WorshipTeam.parsingSongLinks)
            {
                FetchSongs();
            }
        }

        string getLoginDetails()
        {
            return "document.getElementById('login-submit').onclick=function() \r\n                " +
                "{ \r\n                    var elem = document.getElementById('username');\r\n" +
                "                    var elem2 = document.getElementById('password');\r\n\r\n " +
                "                   let jsonObject =\r\n                    {\r\n" +
                "                        Username: elem.value,\r\n " +
                "                       Password: elem2.value\r\n" +
                "                    };\r\n" +
                "                    window.chrome.webview.postMessage(jsonObject);\r\n" +
                "                };";
        }

        /// <summary>
        /// Polls the selected-key element every 250 ms and posts its text as a plain string message
        /// whenever it changes.
        /// </summary>
        string getKeyChange()
        {
            return "const element = document.getElementById('selectedKey'); \r\n " +
                "               var oldKey=element.text;\r\n" +
                "                setInterval(function() { var newKey=element.text;\r\n" +
                "                    if (newKey !== oldKey) \r\n" +
                "                    { \r\n" +
                "                        oldKey=newKey; \r\n" +
                "                        window.chrome.webview.postMessage(newKey); \r\n" +
                "                    }\r\n" +
                "                }, 250); ";
        }

        /// <summary>
        /// Shape of the object posted by the login click handler.
        /// </summary>
        public struct LoginDetails
        {
            public string Username;
            public string Password;
        }

        /// <summary>
        /// Shape of the object posted by `showSongPart` on the generated song pages.
        /// </summary>
        public struct SongPartMessage
        {
            public string SongPart;
        }


        /// <summary>
        /// Messages are told apart by content: a "SongPart" object selects that zero-based part in
        /// the verses combo and sends Enter to act on it. Any other JSON is read as login details.
        /// A key-change message is a plain JSON string, which cannot deserialise into
        /// `LoginDetails`, so it lands in the catch branch.
        /// </summary>
        private async void WebView21_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            try
            {
                string formData = e.WebMessageAsJson;

                if (formData.Contains("SongPart"))
                {
                    m_parent.versesCombo.SelectedIndex = int.Parse(JsonConvert.DeserializeObject<SongPartMessage>(formData).SongPart);
                    m_parent.versesCombo.Focus();
                    SendKeys.Send("{ENTER}");
                }
                else
                {
                    LoginDetails loginDetails = JsonConvert.DeserializeObject<LoginDetails>(formData);
                    Properties.Settings.Default.Username = loginDetails.Username;
                    Properties.Settings.Default.Password = loginDetails.Password;
                }
            }
            catch
            {
                string newKey = e.TryGetWebMessageAsString();
                // The page is re-read after a short pause, unwrapped the same way as on
                // navigation, and handed to the parent's dyslexia mode.
                Thread.Sleep(500);
                html = await webView21.ExecuteScriptAsync("document.documentElement.outerHTML;");
                html = Regex.Unescape(html);
                html = html.Substring(1, html.Length - 2);
                m_parent.doDyslexiaMode(html);
            }
        }

        internal void Show()
        {
            webView21.Show();
        }
        internal void Hide()
        {
            webView21.Hide();
        }
        internal void GoBack()
        {
            webView21.ExecuteScriptAsync("window.history.back()");
        }
        internal void GoForward()
        {
            webView21.ExecuteScriptAsync("window.history.go(1)");
        }
        /// <summary>
        /// Builds an HTML page with one div per song item. Each div's id is its zero-based position
        /// in `ItemKeys`, and clicking it posts that id back as a SongPart message. All text is
        /// HTML-encoded. With `blank`, only an empty bold line is shown, but the click script is
        /// still included.
        /// </summary>
        internal void ShowSongInWorshipTeamBrowser(bool blank)
        {
            List<string> songLines = new List<string>();
            Int32 songPartCount = 0;

            // With no current song, the page is rendered with an empty body rather than skipped.
            if (Form1.g_song!=null)
            {
                foreach (string itemKey in Form1.g_song.ItemKeys)
                {                    
                    songLines.Add("<div id=\"" + songPartCount.ToString() + "\" onclick='showSongPart(this.id)'>");
                    songLines.Add("<b>" + WebUtility.HtmlEncode(itemKey) + "</b>");
                    foreach (string line in Form1.g_song.Items[itemKey])
                        songLines.Add(WebUtility.HtmlEncode(line));
                    songLines.Add("");
                    songLines.Add("</div>");
                    songPartCount++;
                }
            }

            string body = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            body += " body { background-color: aliceblue; font-family: Arial, Helvetica, sans-serif;} \r\n";
            body += " div { text-align: center; transition: background-color 0.2s; } div:hover { background-color: orange; } \r\n";
            body += "</style>\r\n </head>\r\n <body>\r\n";
            if (blank)
                body += "<b></b><br>\r\n";
            else
            body += string.Join("<br>\r\n", songLines.ToArray());
            body += "<script>\r\n";
            body += "function showSongPart(id){ \r\n                    let jsonObject2 =\r\n                    {\r\n                        SongPart: id\r\n                    }; "; 
                body += "\r\n                    window.chrome.webview.postMessage(jsonObject2); }";
            body += "</script>\r\n";
            body += "</body></html>\r\n";

            try
            {
                webView21.NavigateToString(body);
            }
            catch(Exception e)
            {
                SimpleLogger.SimpleLog.Info(e.Message, true);
            }

            Show();
            webView21.BringToFront();
        }

        /// <summary>
        /// Like the song page, except that each item's first entry is taken as an image file path
        /// and shown as a thumbnail that grows on hover.
        /// </summary>
        internal void ShowSlideshowInWorshipTeamBrowser(bool blank)
        {
            if (Form1.g_song == null)
                return;

            List<string> songLines = new List<string>();
            Int32 songPartCount = 0;
            string path = "";

            foreach (string itemKey in Form1.g_song.ItemKeys)
            {
                songLines.Add("<div id=\"" + songPartCount.ToString() + "\" onclick='showSongPart(this.id)'>");
                songLines.Add("<b>" + WebUtility.HtmlEncode(itemKey) + "</b>");
                // `path` ends up as the folder of the last item's first entry. All images are
                // served from that one folder through the virtual host mapping below.
                path = Path.GetDirectoryName(Form1.g_song.Items[itemKey][0]);
                songLines.Add("<img src=\"http://appassets.example/" + WebUtility.HtmlEncode(Path.GetFileName(Form1.g_song.Items[itemKey][0]))+"\" >");                
                songLines.Add("");
                songLines.Add("</div>");
                songPartCount++;
            }

            string body = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            body += " body { background-color: aliceblue; font-family: Arial, Helvetica, sans-serif;} \r\n";
            body += " div { text-align: center; transition: background-color 0.2s; } div:hover { background-color: orange; } img { height: 100px; transition: height 0.25s; } img:hover { height: 250px; } \r\n";
            body += "</style>\r\n </head>\r\n <body>\r\n";
            if (blank)
                body += "<b></b><br>\r\n";
            else
                body += string.Join("<br>\r\n", songLines.ToArray());
            body += "<script>\r\n";
            body += "function showSongPart(id){ \r\n                    let jsonObject2 =\r\n                    {\r\n                        SongPart: id\r\n                    }; ";
            body += "\r\n                    window.chrome.webview.postMessage(jsonObject2); }";
            body += "</script>\r\n";
            body += "</body></html>\r\n";

            try
            {
                // The mapping has to exist before navigation, so that the image sources on the
                // page resolve to files in `path`.
                webView21.CoreWebView2.SetVirtualHostNameToFolderMapping("appassets.example", path, CoreWebView2HostResourceAccessKind.DenyCors);
                webView21.NavigateToString(body);
            }
            catch (Exception e)
            {
                SimpleLogger.SimpleLog.Info(e.Message, true);
            }

            Show();
            webView21.BringToFront();
        }

        /// <summary>
        /// Navigates to the first queued link and removes it. Taking the last link clears the flag,
        /// so that page's completion does not start another fetch. An empty queue does nothing and
        /// leaves the flag unchanged.
        /// </summary>
        internal async void FetchSongs()
        {
            if (songLinks.Count > 0)
            {
                WorshipTeam.parsingSongLinks = true;
                webView21.Source = new Uri("https://www2.worshipteam.com/" + songLinks[0]);
                songLinks.RemoveAt(0);
                if (songLinks.Count == 0)
                    WorshipTeam.parsingSongLinks = false;
            }
        }
    }
}
