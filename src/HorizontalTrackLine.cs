/*
 * Fills and shades the horizontal track line of a slider. GetFillRegion runs from the base
 * DoSetPaintArea after _linePath is rebuilt. It turns the value ratio into a width and clips a
 * rectangle of that width to _linePath, anchoring it at the left end for Normal direction and the
 * right end for Reverse. PaintLineShadow passes the area to HorizontalTrackLineShadow, which
 * strokes a faint outline along the lower edge and a fading band of layers inside the upper edge.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendaRio.JY.GUI.Slider
{
    internal class HorizontalTrackLine : TrackLine
    {
        public HorizontalTrackLine(Slide slide, Track track) : base(slide, track)
        {
        }

        public HorizontalTrackLine(Slide slide, Track track, TrackLine otherTrackLine)
            : base(slide, track, otherTrackLine)
        {
        }

        protected override Region GetFillRegion()
        {
            float fillWidth = GetFillWidth();

            switch (_track.Direction)
            {
                case Direction.Normal:
                    return GetLeftToRightFillRegion(fillWidth);
                case Direction.Reverse:
                    return GetRightToLeftFillRegion(fillWidth);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// For example, a 200-pixel-wide area at ratio 0.25 gives a fill width of 50.
        /// </summary>
        protected float GetFillWidth()
        {
            return (float)(PaintArea.Width * Slide.ValueComponent.GetValueRatio());
        }

        private Region GetLeftToRightFillRegion(float width)
        {
            Region newFillArea = new Region(new RectangleF(PaintArea.X, PaintArea.Y, width, PaintArea.Height));

            // Intersecting with _linePath clips the fill to the line's outline, so the path must
            // already match the current paint area.
            newFillArea.Intersect(_linePath);

            return newFillArea;
        }

        private Region GetRightToLeftFillRegion(float width)
        {
            // Anchored at the right edge: with Right 210 and width 50, the rectangle starts at
            // 160.
            Region newFillArea = new Region(new RectangleF(PaintArea.Right - width, PaintArea.Y, width, PaintArea.Height));

            newFillArea.Intersect(_linePath);

            return newFillArea;
        }

        protected override void PaintLineShadow(Graphics g)
        {
            HorizontalTrackLineShadow.Paint(g, PaintArea);
        }

    }

    static class HorizontalTrackLineShadow
    {
        /// <summary>
        /// The layers cover 40% of the height, because each of the 50 layers uses a pen
        /// height*0.4/50 thick.
        /// </summary>
        private const float _shadowRatio = 0.4f;
        private const float _shadowLayers = 50.0f;
        private static int _startAlpha = 50;

        private static Color _mainShadowColor = Color.FromArgb(154, 164, 184);
        private static Color _secondaryShadowColor = Color.FromArgb(128, 154, 164, 184);
        private static Color _borderShadowColor = Color.FromArgb(60, 154, 164, 184);

        private const int _borderShadowThickness = 1;

        public static void Paint(Graphics g, RectangleF rect)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            // The border is drawn first and the layers are drawn over it.
            PaintBottomBorderShadow(g, rect);
            PaintTopShadowLayers(g, rect);
            g.SmoothingMode = SmoothingMode.Default;
        }

        private static void PaintBottomBorderShadow(Graphics g, RectangleF rect)
        {
            rect = RectangleF.Inflate(rect, 0f, 0f);

            using (Pen pen = new Pen(_borderShadowColor, _borderShadowThickness))
            {
                // The straight part runs between the centres of two end circles whose diameter
                // equals the height. The arcs 90→180 and 0→90 are their lower-left and lower-right
                // quarters, since GDI+ measures angles clockwise from the x-axis.
                g.DrawLine(pen, rect.X + rect.Height / 2, rect.Bottom, rect.Right - rect.Height / 2, rect.Bottom);
                RectangleF leftCorner = new RectangleF(rect.X, rect.Y, rect.Height, rect.Height);
                RectangleF rightCorner = new RectangleF(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height);

                g.DrawArc(pen, leftCorner, 90, 90);
                g.DrawArc(pen, rightCorner, 0, 90);
            }
        }

        private static void PaintTopShadowLayers(Graphics g, RectangleF rect)
        {
            // For example, height 10 gives a 0.08 pen. Shrinking by half a pen keeps the first
            // stroke inside the top edge.
            float penWidth = rect.Height * _shadowRatio / _shadowLayers;
            rect = RectangleF.Inflate(rect, 0f, -penWidth / 2);

            //draw shade shadow layers
            for (int i = 0; i < _shadowLayers; i++)
            {
                // Alpha falls linearly as 50 - i, from 50 for the outermost layer down to 1 for
                // the last.
                using (Pen pen = new Pen(Color.FromArgb((int)(_startAlpha * (_shadowLayers - i) / _shadowLayers), _mainShadowColor), penWidth))
                {
                    g.DrawLine(pen, rect.X + rect.Height / 2, rect.Y, rect.Right - rect.Height / 2, rect.Y);
                    RectangleF leftCorner = new RectangleF(rect.X, rect.Y, rect.Height, rect.Height);
                    RectangleF rightCorner = new RectangleF(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height);

                    // These are the upper-left (180→270) and upper-right (-90→0) quarters of end
                    // circles that shrink along with the rectangle.
                    g.DrawArc(pen, leftCorner, 180, 90);
                    g.DrawArc(pen, rightCorner, -90, 90);
                }
                // Each step moves the top edge down, and the bottom edge up, by one pen width, so
                // the next, fainter stroke lies just inside the previous one.
                rect = RectangleF.Inflate(rect, 0f, -penWidth);
            }
        }
    }
}
