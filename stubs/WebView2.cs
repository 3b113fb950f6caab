// Stand-in for the Microsoft.Web.WebView2 package's WinForms control, built in place of the
// package's assemblies where the browser runtime cannot run (anything but Windows). It shows no
// page: it keeps the page it is given, initialises at once, and lets a caller deliver a message
// as the page would. Only the members ColorSchemeForm calls are here.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    internal class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    internal class CoreWebView2
    {
        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        /// <summary>
        /// Stand-in only: the page last given to NavigateToString.
        /// </summary>
        public string NavigatedHtml { get; internal set; }

        /// <summary>
        /// Stand-in only: delivers a message as the page's window.chrome.webview.postMessage
        /// would, with the posted object as JSON.
        /// </summary>
        public void PostMessageFromPage(string webMessageAsJson)
        {
            WebMessageReceived?.Invoke(this, new CoreWebView2WebMessageReceivedEventArgs(webMessageAsJson));
        }
    }

    internal class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; private set; }

        internal CoreWebView2InitializationCompletedEventArgs(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }

    internal class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        public string WebMessageAsJson { get; private set; }

        internal CoreWebView2WebMessageReceivedEventArgs(string webMessageAsJson)
        {
            WebMessageAsJson = webMessageAsJson;
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    internal class WebView2 : Control, ISupportInitialize
    {
        public bool AllowExternalDrop { get; set; }
        public object CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get; set; }
        public double ZoomFactor { get; set; }
        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(true));
            }
            return Task.FromResult(0);
        }

        public void NavigateToString(string htmlContent)
        {
            CoreWebView2.NavigatedHtml = htmlContent;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
