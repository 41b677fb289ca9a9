// Stands in for Microsoft's WebView2 control (the real one needs Windows' Edge runtime): its core object,
// environment and event arguments.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2HostResourceAccessKind
    {
        Deny,
        Allow,
        DenyCors
    }

    public class CoreWebView2
    {
        private readonly WinForms.WebView2 owner;
        private readonly Dictionary<string, string> mappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal CoreWebView2(WinForms.WebView2 owner)
        {
            this.owner = owner;
        }

        public string Source
        {
            get { return owner.Source == null ? "about:blank" : owner.Source.AbsoluteUri; }
        }

        public IReadOnlyDictionary<string, string> VirtualHostMappings
        {
            get { return mappings; }
        }

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return owner.ExecuteScriptAsync(javaScript);
        }

        /// <summary>
        /// This stub ignores the access kind and only records the folder, whereas WebView2 uses
        /// Deny, Allow or DenyCors to control access to the mapped host's resources.
        /// </summary>
        public void SetVirtualHostNameToFolderMapping(string hostName, string folderPath, CoreWebView2HostResourceAccessKind accessKind)
        {
            mappings[hostName] = folderPath;
        }
    }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// This stub ignores every argument and completes at once, whereas WebView2 uses the given
        /// folders and options and fails when no Edge runtime is installed.
        /// </summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2EnvironmentOptions
    {
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2InitializationCompletedEventArgs(Exception initializationException)
        {
            InitializationException = initializationException;
        }

        public bool IsSuccess
        {
            get { return InitializationException == null; }
        }

        public Exception InitializationException { get; private set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; private set; }
    }

    public class CoreWebView2SourceChangedEventArgs : EventArgs
    {
        internal CoreWebView2SourceChangedEventArgs(bool isNewDocument)
        {
            IsNewDocument = isNewDocument;
        }

        public bool IsNewDocument { get; private set; }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        public CoreWebView2WebMessageReceivedEventArgs(string webMessageAsJson)
        {
            WebMessageAsJson = webMessageAsJson;
        }

        public string Source { get; internal set; }
        public string WebMessageAsJson { get; private set; }

        public string TryGetWebMessageAsString()
        {
            string json = WebMessageAsJson.Trim();
            if (json.Length < 2 || json[0] != '"' || json[json.Length - 1] != '"')
                throw new ArgumentException("The web message is not a string.");
            return Regex.Unescape(json.Substring(1, json.Length - 2));
        }
    }
}
