/*
 * Opens a ColorSchemeForm and checks that its web view was given the embedded page. It then
 * delivers a JSON message as the page's postMessage would and checks the result. Each hex colour
 * must arrive in the matching Scheme property, with the series colours in order, and the form must
 * end up disposed.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Xunit;
using ZendaRio.JY.GUI.EasyChartXColorScheme;

namespace ZendaRio.JY.GUI.Tests
{
    public class ColorSchemeFormTests
    {
        [Fact]
        public void ThePagesColoursBecomeTheSchemeAndCloseTheForm()
        {
            ColorSchemeForm form = new ColorSchemeForm();
            form.Show();
            // DoEvents runs the messages queued by Show before the control is inspected.
            Application.DoEvents();

            WebView2 webView = Assert.IsType<WebView2>(form.Controls[0]);
            using (Stream page = typeof(ColorSchemeForm).Assembly.GetManifestResourceStream("ZendaRio.JY.GUI.EasyChartX.ColorScheme.ColorScheme.html"))
            {
                // The page text must equal the embedded resource exactly.
                Assert.Equal(new StreamReader(page).ReadToEnd(), webView.CoreWebView2.NavigatedHtml);
            }
            Assert.Contains("postMessage", webView.CoreWebView2.NavigatedHtml);

            webView.CoreWebView2.PostMessageFromPage(
                "{\"BackColor\":\"#ffffff\",\"ForeColor\":\"#000000\",\"GridColor\":\"#c0c0c0\",\"SerieColors\":[\"#ff0000\",\"#00ff00\",\"#0000ff\"]}");

            Assert.Equal(Color.White.ToArgb(), form.Scheme.BackColor.ToArgb());
            Assert.Equal(Color.Black.ToArgb(), form.Scheme.ForeColor.ToArgb());
            Assert.Equal(Color.Silver.ToArgb(), form.Scheme.GridColor.ToArgb());
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Lime.ToArgb(), Color.Blue.ToArgb() },
                System.Array.ConvertAll(form.Scheme.SerieColors, c => c.ToArgb()));
            // Receiving the colours also closes the form.
            Assert.True(form.IsDisposed);
        }
    }
}
