/*
 * Makes a two-colour linear gradient brush for a rectangle. The orientation picks the gradient
 * axis, and Direction.Reverse flips it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    public static class JYGradientStyle
    {
        public static LinearGradientBrush GetGradientBrush(
            RectangleF drawRect,
            Color startColor,
            Color endColor,
            Orientation orientation,
            Direction direction)
        {
            PointF startPointF, endPointF;
            switch (orientation)
            {
                case Orientation.Horizontal:
                    // The axis is the rectangle's diagonal: a 100 by 10 rectangle at the origin
                    // runs from (0, 0) to (100, 10).
                    startPointF = new PointF(drawRect.Left, drawRect.Top);
                    endPointF = new PointF(drawRect.Right, drawRect.Bottom);
                    break;
                case Orientation.Vertical:
                    // Vertical starts at the bottom-left, so in Normal startColor sits at the
                    // bottom.
                    startPointF = new PointF(drawRect.Left, drawRect.Bottom);
                    endPointF = new PointF(drawRect.Right, drawRect.Top);
                    break;
                default:
                    throw new System.NotImplementedException();
            }

            PointF actualStartPointF, actualEndPointF;
            switch (direction)
            {
                case Direction.Normal:
                    actualStartPointF = startPointF;
                    actualEndPointF = endPointF;
                    break;
                case Direction.Reverse:
                    // Swapping the points rather than the colours moves startColor to the opposite
                    // corner.
                    actualStartPointF = endPointF;
                    actualEndPointF = startPointF;
                    break;
                default:
                    throw new System.NotImplementedException();
            }

            return new LinearGradientBrush(actualStartPointF, actualEndPointF, startColor, endColor);
        }
    }
}
