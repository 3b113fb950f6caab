/*
 * Builds a glossy gradient brush from one colour. ControlPaint.Light is applied three times in a
 * row to make four shades, each lighter than the last, and a ColorBlend spreads them across the
 * rectangle. Horizontal runs the gradient top to bottom and vertical left to right, so the shading
 * crosses the bar's thickness.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// Implementation of a 3-stage Aqua Style brush
    /// stage 1 == drawColor, stage 2 == Light(stage1), stage 3 == Light(stage2), stage 4 == Light(stage3)
    /// With interpolated colors
    /// </summary>
    public static class JYAquaStyle
    {
        internal static LinearGradientBrush GetAquaBrush(RectangleF drawRectF, Color drawColor, Orientation orientation)
        {
            ColorBlend blend = new ColorBlend();

            Color color1 = drawColor;
            Color color2 = ControlPaint.Light(color1);
            Color color3 = ControlPaint.Light(color2);
            Color color4 = ControlPaint.Light(color3);
            blend.Colors = new Color[] { color1, color2, color3, color4 };
            // Positions are fractions of the gradient length. 2.6 / 4 is 0.65, so on a
            // 40-pixel-high bar the second shade falls at 10 pixels and the third at 26.
            blend.Positions = new float[] { 0, (1.0F / 4), (2.6F / 4), 1.0F };

            LinearGradientBrush brush;

            switch (orientation)
            {
                case Orientation.Horizontal:
                    {
                        brush = new LinearGradientBrush(
                            new Point((int)drawRectF.Left, (int)drawRectF.Top),
                            new Point((int)drawRectF.Left, (int)drawRectF.Top + (int)drawRectF.Height),
                            color1,
                            color4);
                        break;
                    }
                case Orientation.Vertical:
                    {
                        brush = new LinearGradientBrush(
                            new Point((int)drawRectF.Left, (int)drawRectF.Top),
                            new Point((int)drawRectF.Left + (int)drawRectF.Width, (int)drawRectF.Top),
                            color1,
                            color4);
                        break;
                    }
                default:
                    throw new System.NotImplementedException();
            }
            // The interpolation colours replace the two end colours given to the constructor.
            brush.InterpolationColors = blend;
            return brush;
        }
    }
}
