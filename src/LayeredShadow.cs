using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// A soft shadow around a path: wider and wider translucent outlines, so the overlaps are
    /// darkest at the edge and fade outward.
    /// </summary>
    internal static class LayeredShadow
    {
        private const int _shadowLayers = 4;
        private const int _layerAlpha = 25;
        private static Color _shadowColor = Color.FromArgb(154, 164, 184);

        public static void PaintLayered(Graphics g, GraphicsPath path)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            for (int i = 1; i <= _shadowLayers; i++)
            {
                using (Pen pen = new Pen(Color.FromArgb(_layerAlpha, _shadowColor), i * 2))
                {
                    g.DrawPath(pen, path);
                }
            }
            g.SmoothingMode = SmoothingMode.Default;
        }
    }
}
