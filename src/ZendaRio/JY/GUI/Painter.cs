/*
 * Fills a GDI+ region or path with one of three colour styles: gradient, aqua or solid. Each
 * public method turns on high-quality smoothing, picks a private helper by style, and then sets
 * smoothing to Default. Each helper builds a brush, fills the shape and disposes the brush. The
 * region and path branches match except for FillRegion versus FillPath. Gradient and aqua brushes
 * come from JYGradientStyle and JYAquaStyle and are laid out over paintRect.
 */
using ZendaRio.JY.GUI.Slider;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI
{
    public static class Painter
    {
        /// <summary>
        /// Only Gradient reads color2 and direction, and only Gradient and Aqua read paintRect and
        /// orientation. Solid callers can leave these at their defaults; the others should pass the
        /// shape's bounds as paintRect.
        /// </summary>
        public static void PaintRegion(Graphics g, Region region, ColorStyle style, 
            Color color1, Color color2 = default, RectangleF paintRect = default, 
            Orientation orientation = Orientation.Horizontal, Direction direction = Direction.Normal)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            // Any ColorStyle value other than the three handled here throws
            // NotImplementedException.
            switch (style)
            {
                case ColorStyle.Gradient:
                    PaintGradientRegion(g, region, paintRect, orientation, color1, color2, direction);
                    break;
                case ColorStyle.Aqua:
                    PaintAquaRegion(g, region, paintRect, orientation, color1);
                    break;
                case ColorStyle.Solid:
                    PaintSolidRegion(g, region, color1);
                    break;
                default:
                    throw new System.NotImplementedException();
            }
            // Smoothing is set to Default, not back to the mode the caller had before the call. A
            // caller that relies on another mode must set it again afterwards.
            g.SmoothingMode = SmoothingMode.Default;
        }

        private static void PaintGradientRegion(Graphics g, Region region, RectangleF paintRect, Orientation orientation, 
            Color color1, Color color2, Direction direction)
        {
            // The using block disposes the brush once the fill is done, so no GDI+ brush outlives
            // the call.
            using (Brush brush = JYGradientStyle.GetGradientBrush(paintRect, color1, color2, orientation, direction))
            {
                g.FillRegion(brush, region);
            }
        }

        private static void PaintAquaRegion(Graphics g, Region region, RectangleF paintRect, Orientation orientation, 
            Color color1)
        {
            using (Brush brush = JYAquaStyle.GetAquaBrush(paintRect, color1, orientation))
            {
                g.FillRegion(brush, region);
            }
        }

        /// <summary>
        /// A solid fill needs only the colour, so paintRect and orientation are not passed here.
        /// </summary>
        private static void PaintSolidRegion(Graphics g, Region region, Color color1)
        {
            using (Brush brush = new SolidBrush(color1))
            {
                g.FillRegion(brush, region);
            }
        }


        /// <summary>
        /// Works like PaintRegion but fills a GraphicsPath, with the same defaults and the same
        /// style dispatch.
        /// </summary>
        public static void PaintPath(Graphics g, GraphicsPath path, ColorStyle style,
            Color color1, Color color2 = default, RectangleF paintRect = default,
            Orientation orientation = Orientation.Horizontal, Direction direction = Direction.Normal)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            switch (style)
            {
                case ColorStyle.Gradient:
                    PaintGradientPath(g, path, paintRect, orientation, color1, color2, direction);
                    break;
                case ColorStyle.Aqua:
                    PaintAquaPath(g, path, paintRect, orientation, color1);
                    break;
                case ColorStyle.Solid:
                    PaintSolidPath(g, path, color1);
                    break;
                default:
                    throw new System.NotImplementedException();
            }
            // As in PaintRegion, this leaves the Graphics at SmoothingMode.Default whatever mode
            // it had on entry.
            g.SmoothingMode = SmoothingMode.Default;
        }

        private static void PaintGradientPath(Graphics g, GraphicsPath path, RectangleF paintRect, Orientation orientation,
            Color color1, Color color2, Direction direction)
        {
            using (Brush brush = JYGradientStyle.GetGradientBrush(paintRect, color1, color2, orientation, direction))
            {
                g.FillPath(brush, path);
            }
        }

        private static void PaintAquaPath(Graphics g, GraphicsPath path, RectangleF paintRect, Orientation orientation,
            Color color1)
        {
            using (Brush brush = JYAquaStyle.GetAquaBrush(paintRect, color1, orientation))
            {
                g.FillPath(brush, path);
            }
        }

        private static void PaintSolidPath(Graphics g, GraphicsPath path, Color color1)
        {
            using (Brush brush = new SolidBrush(color1))
            {
                g.FillPath(brush, path);
            }
        }
    }
}
