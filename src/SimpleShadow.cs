/*
 * Draws a flat shadow: the given region or rectangle is filled with a half-transparent grey, moved
 * down and right by _offset pixels. The caller paints the shape itself over it afterwards.
 */
using System.Drawing;

namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// A plain translucent shadow, the shape moved down and right by a few pixels.
    /// </summary>
    internal static class SimpleShadow
    {
        private const int _offset = 2;
        private static Color _shadowColor = Color.FromArgb(128, 154, 164, 184);

        public static void Paint(Graphics g, Region region)
        {
            // Cloning lets the shadow be moved without shifting the caller's region.
            using (Region shadow = region.Clone())
            using (Brush brush = new SolidBrush(_shadowColor))
            {
                shadow.Translate(_offset, _offset);
                g.FillRegion(brush, shadow);
            }
        }

        public static void Paint(Graphics g, Rectangle rectangle)
        {
            // Rectangle is a struct passed by value, so Offset moves only this method's copy.
            rectangle.Offset(_offset, _offset);
            using (Brush brush = new SolidBrush(_shadowColor))
            {
                g.FillRectangle(brush, rectangle);
            }
        }
    }
}
