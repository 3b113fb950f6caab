/*
 * Shows a browser page for picking a chart color scheme and returns the picked colors as a
 * ColorScheme. The constructor makes a temp folder, extracts the WebView2 loader DLL for the
 * process bitness into it, loads that DLL, and subscribes to browser initialization. Load starts
 * WebView2 with the temp folder as its data folder and shows the embedded HTML page. When the page
 * posts a JSON message, it is turned into Scheme and the form closes. Closing disposes the browser
 * and deletes the temp folder.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.EasyChartXColorScheme
{
    internal class ColorSchemeForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds both the extracted loader DLL and the WebView2 user data, so the whole folder is
        /// deleted on close.
        /// </summary>
        private readonly string _tempFolder;
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);
        /// <summary>
        /// Stays null until the page posts a message, so callers read it after the form has closed.
        /// </summary>
        public ColorScheme Scheme { get; private set; }
        public ColorSchemeForm()
        {
            _tempFolder = Path.Combine(Path.GetTempPath(), "EasyChartXColorScheme");
            Directory.CreateDirectory(_tempFolder);
            // Runs before InitializeComponent, so the loader is already in the process when the
            // WebView2 control is created.
            LoadWebView2LoaderDll();
            InitializeComponent();
            webView.CoreWebView2InitializationCompleted += (_, e) =>
            {
                if (e.IsSuccess)
                {
                    // 响应前端触发的事件
                    webView.CoreWebView2.WebMessageReceived += (s, ev) =>
                    {
                        // The posted JSON must use the WebMessage property names for the values to
                        // bind.
                        var message = JsonConvert.DeserializeObject<WebMessage>(ev.WebMessageAsJson);
                        Scheme = message.CreateScheme();
                        // Closing here runs ColorSchemeForm_FormClosing, which removes the temp
                        // folder.
                        this.Close();
                    };
                }
            };
        }
        private void LoadWebView2LoaderDll()
        {
            // 检查WebView2Loader.dll是否已经被加载
            if (Process.GetCurrentProcess().Modules.OfType<ProcessModule>().Any(m => string.Equals(m.ModuleName, "WebView2Loader.dll", StringComparison.OrdinalIgnoreCase)))
            {
                return; // 如果已经加载，不做任何操作
            }
            var filePath = Path.Combine(_tempFolder, "WebView2Loader.dll");
            // A 64-bit process gets the x64 loader and any other process gets the x86 one.
            var resourceName = Environment.Is64BitProcess ? $"{nameof(ZendaRio)}.{nameof(JY)}.{nameof(GUI)}.EasyChartX.ColorScheme.WebView2Loader_x64.dll" : $"{nameof(ZendaRio)}.{nameof(JY)}.{nameof(GUI)}.EasyChartX.ColorScheme.WebView2Loader_x86.dll";
            using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                // FileMode.Create overwrites a copy left from an earlier run.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    resourceStream.CopyTo(fileStream);
                }
            }
            // 将 WebView2Loader.dll 加载到进程中
            LoadLibrary(filePath);
        }
        private async void ColorSchemeForm_Load(object sender, EventArgs e)
        {
            // A null browser folder selects the installed runtime, and user data goes into the
            // temp folder.
            var env = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, _tempFolder);
            await webView.EnsureCoreWebView2Async(env);
            var html = GetHtml();
            webView.NavigateToString(html);
        }
        private string GetHtml()
        {
            using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream($"{nameof(ZendaRio)}.{nameof(JY)}.{nameof(GUI)}.EasyChartX.ColorScheme.ColorScheme.html"))
            using (StreamReader sr = new StreamReader(s))
            {
                return sr.ReadToEnd();
            }
        }
        /// <summary>
        /// Cookies目录将临时文件夹占用了。= =
        /// </summary>
        private void ColorSchemeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Disposing first lets the browser release files in the folder before the delete,
                // and any error is ignored so closing is never blocked.
                webView.Dispose();
                if (Directory.Exists(_tempFolder))
                {
                    Directory.Delete(_tempFolder, true);
                }
            }
            catch (Exception)
            {
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.webView)).BeginInit();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.AllowExternalDrop = true;
            this.webView.CreationProperties = null;
            this.webView.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView.Location = new System.Drawing.Point(0, 0);
            this.webView.Name = "webView";
            this.webView.Size = new System.Drawing.Size(720, 497);
            this.webView.TabIndex = 0;
            this.webView.ZoomFactor = 1D;
            // 
            // ColorSchemeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 497);
            this.Controls.Add(this.webView);
            this.Name = "ColorSchemeForm";
            this.Text = "Color Scheme";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColorSchemeForm_FormClosing);
            this.Load += new System.EventHandler(this.ColorSchemeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.webView)).EndInit();
            this.ResumeLayout(false);
        }
        class WebMessage
        {
            public string BackColor { get; set; }
            public string ForeColor { get; set; }
            public string GridColor { get; set; }
            public string[] SerieColors { get; set; }
            /// <summary>
            /// Each string goes through ColorTranslator.FromHtml, so "#FF0000" becomes red, and the
            /// series colors keep their order.
            /// </summary>
            public ColorScheme CreateScheme()
            {
                return new ColorScheme()
                {
                    BackColor = ColorTranslator.FromHtml(BackColor),
                    ForeColor = ColorTranslator.FromHtml(ForeColor),
                    GridColor = ColorTranslator.FromHtml(GridColor),
                    SerieColors = SerieColors.Select(c => ColorTranslator.FromHtml(c)).ToArray()
                };
            }
        }
    }
}
