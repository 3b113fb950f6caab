/*
 * Builds a stadium outline for a rectangle taller than it is wide. Half circles whose diameter is
 * the rectangle's width cap the top and bottom, and straight left and right edges join them.
 * GetPillPath appends the pieces clockwise to one new GraphicsPath: top arc, right edge downward,
 * bottom arc, left edge upward.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendaRio.JY.GUI.Slider
{
    internal static class VerticalPill
    {
        internal static GraphicsPath GetPillPath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            AddTopArcClockwise(path, rect);
            AddRightLineClockwise(path, rect);
            AddBottomArcClockwise(path, rect);
            AddLeftLineClockwise(path, rect);
            return path;
        }

        /// <summary>
        /// 顺时针添加顶侧弧，180°到0°
        /// </summary>
        private static void AddTopArcClockwise(GraphicsPath path, RectangleF rect)
        {
            float diameter = rect.Width;
            // Angles run clockwise from the positive x axis, so 180 with a 180 sweep goes left,
            // top, right. A 20 by 100 rectangle at the origin gives the square (0, 0, 20, 20).
            path.AddArc(rect.X, rect.Y, diameter, diameter, 180, 180);
        }

        /// <summary>
        /// 顺时针添加底侧弧，0°到180°
        /// </summary>
        private static void AddBottomArcClockwise(GraphicsPath path, RectangleF rect)
        {
            float diameter = rect.Width;
            // For a 20 by 100 rectangle the bottom square sits at y 80.
            path.AddArc(rect.X, rect.Bottom - diameter, diameter, diameter, 0, 180);
        }

        /// <summary>
        /// 顺时针添加右侧直线，0°向上
        /// </summary>
        private static void AddRightLineClockwise(GraphicsPath path, RectangleF rect)
        {
            float radius = rect.Width / 2;
            path.AddLine(rect.Right, rect.Y + radius, rect.Right, rect.Bottom - radius);
        }

        /// <summary>
        /// 顺时针添加左侧直线，180°向下
        /// </summary>
        private static void AddLeftLineClockwise(GraphicsPath path, RectangleF rect)
        {
            float radius = rect.Width / 2;
            path.AddLine(rect.X, rect.Bottom - radius, rect.X, rect.Y + radius);
        }
    }
}
