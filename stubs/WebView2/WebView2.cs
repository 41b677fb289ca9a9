// Stands in for Microsoft's WebView2 control (the real one needs Windows' Edge runtime): it loads documents,
// raises the control's events, keeps the scripts it is asked to run and paints the page's text.
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties
    {
    }

    public class WebView2 : Control, ISupportInitialize
    {
        private Uri source;
        private string text = "";
        private Color background = Color.White;
        private int navigations;

        public WebView2()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            DocumentText = "";
            Scripts = new List<string>();
        }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2SourceChangedEventArgs> SourceChanged;
        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        public bool AllowExternalDrop { get; set; }
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public double ZoomFactor { get; set; } = 1D;
        public CoreWebView2 CoreWebView2 { get; private set; }
        public string DocumentText { get; private set; }
        public List<string> Scripts { get; private set; }

        public Color DefaultBackgroundColor
        {
            get { return background; }
            set { background = value; Invalidate(); }
        }

        public Uri Source
        {
            get { return source; }
            set { Navigate(value, null); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// This stub ignores the environment and always reports success, through the caller's
        /// synchronization context when there is one; WebView2 needs the Edge runtime and can fail.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 != null)
                return Task.FromResult(true);
            CoreWebView2 = new CoreWebView2(this);
            var done = new TaskCompletionSource<bool>();
            Post(SynchronizationContext.Current, () =>
            {
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(null));
                done.SetResult(true);
            });
            return done.Task;
        }

        public void NavigateToString(string htmlContent)
        {
            Navigate(new Uri("about:blank"), htmlContent);
        }

        /// <summary>
        /// No script is run here. A bare document.documentElement.outerHTML query returns
        /// DocumentText as a JSON string, and any other script is stored in Scripts and answered
        /// with "null"; WebView2 runs the script and returns its result.
        /// </summary>
        public Task<string> ExecuteScriptAsync(string script)
        {
            if (script.Trim().TrimEnd(';') == "document.documentElement.outerHTML")
                return Task.FromResult(Quote(DocumentText));
            Scripts.Add(script);
            return Task.FromResult("null");
        }

        /// <summary>
        /// WebView2 has no such member: this raises WebMessageReceived with the given JSON and the
        /// current source, as if the page had posted the message.
        /// </summary>
        public void RaiseWebMessageReceived(string webMessageAsJson)
        {
            var args = new CoreWebView2WebMessageReceivedEventArgs(webMessageAsJson) { Source = source?.AbsoluteUri };
            WebMessageReceived?.Invoke(this, args);
        }

        private void Navigate(Uri uri, string document)
        {
            int navigation = ++navigations;
            SynchronizationContext context = SynchronizationContext.Current;
            source = uri;
            if (document != null)
            {
                Post(context, () => Loaded(navigation, document, true));
                return;
            }
            Task.Run(() =>
            {
                string page = Read(uri);
                Post(context, () => Loaded(navigation, page ?? "", page != null));
            });
        }

        private string Read(Uri uri)
        {
            string folder;
            try
            {
                if (CoreWebView2 != null && CoreWebView2.VirtualHostMappings.TryGetValue(uri.Host, out folder))
                    return File.ReadAllText(Path.Combine(folder, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
                if (uri.IsFile)
                    return File.ReadAllText(uri.LocalPath);
                WebRequest request = WebRequest.Create(uri);
                request.Timeout = 5000;
                using (WebResponse response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void Loaded(int navigation, string document, bool success)
        {
            if (navigation != navigations)
                return;
            DocumentText = document;
            text = PageText(document);
            Invalidate();
            SourceChanged?.Invoke(this, new CoreWebView2SourceChangedEventArgs(true));
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(success));
        }

        private static void Post(SynchronizationContext context, Action action)
        {
            if (context != null)
                context.Post(state => action(), null);
            else
                action();
        }

        private static string PageText(string document)
        {
            string page = Regex.Replace(document, @"<(head|style|script)\b.*?</\1\s*>|<!--.*?-->", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            page = Regex.Replace(page, @"\s+", " ");
            page = Regex.Replace(page, @"<br\b[^>]*>|</(p|div|h\d|li|tr)\s*>", "\n", RegexOptions.IgnoreCase);
            page = WebUtility.HtmlDecode(Regex.Replace(page, "<[^>]*>", ""));
            return Regex.Replace(page, @" *\n *", "\n").Trim();
        }

        private static string Quote(string value)
        {
            var json = new StringBuilder("\"");
            foreach (char c in value)
            {
                if (c == '"' || c == '\\')
                    json.Append('\\').Append(c);
                else if (c == '\n')
                    json.Append("\\n");
                else if (c == '\r')
                    json.Append("\\r");
                else if (c == '\t')
                    json.Append("\\t");
                else if (c < ' ')
                    json.AppendFormat("\\u{0:x4}", (int)c);
                else
                    json.Append(c);
            }
            return json.Append('"').ToString();
        }

        /// <summary>
        /// Only the page's text is drawn, with tags stripped, in white or black depending on the
        /// background's brightness; WebView2 renders the page itself.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(background);
            using (var brush = new SolidBrush(background.GetBrightness() < 0.5f ? Color.White : Color.Black))
                e.Graphics.DrawString(text, Font, brush, ClientRectangle);
            base.OnPaint(e);
        }
    }
}
