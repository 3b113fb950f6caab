using System.Drawing;

namespace ZendaRio.JY.GUI.EasyChartXColorScheme
{
    /// <summary>
    /// The colours picked in ColorSchemeForm: the chart's background, foreground and grid, and one
    /// colour a series.
    /// </summary>
    public class ColorScheme
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color GridColor { get; set; }
        public Color[] SerieColors { get; set; }
    }
}
