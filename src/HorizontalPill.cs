/*
 * Builds a stadium outline for a rectangle wider than it is tall. Half circles whose diameter is
 * the rectangle's height cap both ends, and straight top and bottom edges join them. GetPillPath
 * appends the four pieces to one new GraphicsPath.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendaRio.JY.GUI.Slider
{
    internal static class HorizontalPill
    {
        internal static GraphicsPath GetPillPath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            AddLeftArcClockwise(path, rect);
            AddTopLineClockwise(path, rect);
            AddRightArcClockwise(path, rect);
            AddBottomLineClockwise(path, rect);
            return path;
        }

        /// <summary>
        /// 顺时针添加左侧弧，90°到270°
        /// </summary>
        private static void AddLeftArcClockwise(GraphicsPath path, RectangleF rect)
        {
            float diameter = rect.Height;
            // GDI+ angles run clockwise from the positive x axis, so this arc sweeps bottom, left,
            // top. A 100 by 20 rectangle at the origin gives the arc the square (0, 0, 20, 20).
            path.AddArc(rect.X, rect.Y, diameter, diameter, 90, 180);
        }

        /// <summary>
        /// 顺时针添加右侧弧，270°到90°
        /// </summary>
        private static void AddRightArcClockwise(GraphicsPath path, RectangleF rect)
        {
            float diameter = rect.Height;
            // Starts at the top (-90) and sweeps through the right side; for a 100 by 20 rectangle
            // the square sits at x 80.
            path.AddArc(rect.Right - diameter, rect.Y, diameter, diameter, -90, 180);
        }

        /// <summary>
        /// 顺时针添加上侧直线，180°到0°
        /// </summary>
        private static void AddTopLineClockwise(GraphicsPath path, RectangleF rect)
        {
            float radius = rect.Height / 2;
            path.AddLine(rect.X + radius, rect.Y, rect.Right - radius, rect.Y);
        }

        /// <summary>
        /// 顺时针添加下侧直线，0°到180°
        /// </summary>
        private static void AddBottomLineClockwise(GraphicsPath path, RectangleF rect)
        {
            float radius = rect.Height / 2;
            path.AddLine(rect.X + radius, rect.Bottom, rect.Right - radius, rect.Bottom);
        }
    }
}
