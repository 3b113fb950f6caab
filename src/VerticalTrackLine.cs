/*
 * Fills and shades the vertical track line of a slider. GetFillRegion runs from the base
 * DoSetPaintArea after _linePath is rebuilt. It turns the value ratio into a height and clips a
 * full-width rectangle of that height to _linePath, anchoring it at the bottom for Normal
 * direction and the top for Reverse. PaintLineShadow passes the area to VerticalTrackLineShadow,
 * which strokes a faint outline down the left side and a fading band of layers inside the right
 * edge.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendaRio.JY.GUI.Slider
{
    internal class VerticalTrackLine : TrackLine
    {
        public VerticalTrackLine(Slide slide, Track track) : base(slide, track)
        {
        }
        public VerticalTrackLine(Slide slide, Track track, TrackLine otherTrackLine)
            : base(slide, track, otherTrackLine)
        {
        }

        protected override Region GetFillRegion()
        {
            float fillHeight = GetFillHeight();

            switch (_track.Direction)
            {
                case Direction.Normal:
                    return GetBottomToTopFillRegion(fillHeight);
                case Direction.Reverse:
                    return GetTopToBottomFillRegion(fillHeight);
                default:
                    throw new NotImplementedException();
            }
        }

        protected float GetFillHeight()
        {
            // For example, height 120 at ratio 0.5 gives a fill height of 60.
            return (float)(PaintArea.Height * Slide.ValueComponent.GetValueRatio());
        }

        private Region GetBottomToTopFillRegion(float height)
        {
            // Anchored at the bottom: with Bottom 130 and height 60, the rectangle spans from 70
            // to 130.
            Region newFillArea = new Region(new RectangleF(PaintArea.X, PaintArea.Bottom - height, PaintArea.Width, height));

            // Intersecting with _linePath clips the fill to the line's outline, so the path must
            // already match the current area.
            newFillArea.Intersect(_linePath);

            return newFillArea;
        }

        private Region GetTopToBottomFillRegion(float height)
        {
            Region newFillArea = new Region(new RectangleF(PaintArea.X, PaintArea.Y, PaintArea.Width, height));

            newFillArea.Intersect(_linePath);

            return newFillArea;
        }

        protected override void PaintLineShadow(Graphics g)
        {
            VerticalTrackLineShadow.Paint(g, PaintArea);
        }

    }

    static class VerticalTrackLineShadow
    {
        /// <summary>
        /// The layers cover 40% of the width, because each of the 50 pens is width*0.4/50 thick.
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
            PaintLeftBorderShadow(g, rect);
            PaintRightShadowLayers(g, rect);
            g.SmoothingMode = SmoothingMode.Default;
        }

        private static void PaintLeftBorderShadow(Graphics g, RectangleF rect)
        {
            rect = RectangleF.Inflate(rect, 0f, 0f);

            using (Pen pen = new Pen(_borderShadowColor, _borderShadowThickness))
            {
                // The straight part runs between the centres of top and bottom circles whose
                // diameter is the width. The arcs 180→270 and 90→180 are their upper-left and
                // lower-left quarters.
                g.DrawLine(pen, rect.X, rect.Y + rect.Width / 2, rect.X, rect.Bottom - rect.Width / 2);
                RectangleF topCorner = new RectangleF(rect.X, rect.Y, rect.Width, rect.Width);
                RectangleF bottomCorner = new RectangleF(rect.X, rect.Bottom - rect.Width, rect.Width, rect.Width);

                g.DrawArc(pen, topCorner, 180, 90);
                g.DrawArc(pen, bottomCorner, 90, 90);
            }
        }

        private static void PaintRightShadowLayers(Graphics g, RectangleF rect)
        {
            // For example, width 10 gives a 0.08 pen. Shrinking by half a pen keeps the first
            // stroke inside the right edge.
            float penWidth = rect.Width * _shadowRatio / _shadowLayers;
            rect = RectangleF.Inflate(rect, -penWidth / 2, 0f);
            //draw shade shadow layers
            for (int i = 0; i < _shadowLayers; i++)
            {
                // Alpha steps down as 50 - i, from 50 for the outermost layer to 1 for the last.
                using (Pen pen = new Pen(Color.FromArgb((int)(_startAlpha * (_shadowLayers - i) / _shadowLayers), _mainShadowColor), penWidth))
                {
                    g.DrawLine(pen, rect.Right, rect.Y + rect.Width / 2, rect.Right, rect.Bottom - rect.Width / 2);
                    RectangleF topCorner = new RectangleF(rect.Right - rect.Width, rect.Y, rect.Width, rect.Width);
                    RectangleF bottomCorner = new RectangleF(rect.Right - rect.Width, rect.Bottom - rect.Width, rect.Width, rect.Width);

                    // These are the upper-right (270→360) and lower-right (0→90) quarters of
                    // circles sized to the shrinking width.
                    g.DrawArc(pen, topCorner, 270, 90);
                    g.DrawArc(pen, bottomCorner, 0, 90);
                }
                // Each step pulls the right edge in by one pen width, so the next, fainter stroke
                // lies just inside the previous one.
                rect = RectangleF.Inflate(rect, -penWidth, 0f);
            }
        }
    }

}
