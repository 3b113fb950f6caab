/*
 * Picks a rounded outline for a rectangle by its shape: wider gives a horizontal pill, taller a
 * vertical pill, and an exact square a circle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendaRio.JY.GUI.Slider
{
    internal static class Pill
    {
        /// <summary>
        /// 沿顺时针方向添加路径
        /// </summary>
        public static GraphicsPath GetPillPath(RectangleF rect)
        {
            // The comparisons are exact, so a 20.5 by 20 rectangle takes the horizontal pill,
            // whose end arcs are 20 across.
            if (rect.Width > rect.Height)
            {
                return HorizontalPill.GetPillPath(rect);
            }
            else if (rect.Height > rect.Width)
            {
                return VerticalPill.GetPillPath(rect);
            }
            else
            {
                return GetCirclePath(rect);
            }
        }

        private static GraphicsPath GetCirclePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(rect);
            return path;
        }
    }
}
