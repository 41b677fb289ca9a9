/*
 * Wraps a hidden WebView2 in which song pages are browsed; after each completed navigation the
 * page's HTML is read back and handed to Form1.ProcessDocument. The host shows it, hides it and
 * steps through its history with the small methods at the end.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorlaNex
{
    class SongSelect
    {
        internal WebView2 webView21;
        private Form1 m_parent;

        public SongSelect(Form1 parent)
        {
            m_parent = parent;
            InitializeBrowser();
        }

        /// <summary>
        /// Being async void, this lets the constructor return once the control exists but before
        /// its browser core is ready; the two awaits finish later.
        /// </summary>
        private async void InitializeBrowser()
        {
            webView21 = new WebView2();
            webView21.AllowExternalDrop = true;
            webView21.CreationProperties = null;
            webView21.DefaultBackgroundColor = Color.LightCyan;
            webView21.Name = "webView21";
            webView21.ZoomFactor = 1D;
            webView21.NavigationCompleted += new EventHandler<CoreWebView2NavigationCompletedEventArgs>(webView21_NavigationCompleted);
            webView21.Dock = DockStyle.Fill;
            webView21.Visible = false;
            // The browser profile lives in a temp folder named after the assembly, so it is kept
            // between runs.
            string userDataFolder = Path.Combine(Path.GetTempPath(), Assembly.GetExecutingAssembly().GetName().Name);
            CoreWebView2Environment cwv2Environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
            await webView21.EnsureCoreWebView2Async(cwv2Environment);
        }

        async void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            string html = await webView21.ExecuteScriptAsync("document.documentElement.outerHTML;");
            // ExecuteScriptAsync returns the HTML as a JSON string literal, so its escapes are
            // undone and the first and last characters, the enclosing quotes, are cut off.
            html = Regex.Unescape(html);
            html = html.Substring(1, html.Length - 2);
            m_parent.ProcessDocument(html);
        }

        internal void Show()
        {
            webView21.Show();
            webView21.BringToFront();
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
    }
}
