/*
 * Draws the tick marks of a vertical slider in columns left and/or right of the track, and reports
 * how much width remains once those columns are removed. GetPaintAreaExcludeSelf trims the width
 * for each column. DoPaint puts a pen in the shared _tickPen field and passes control through
 * PaintLeftTicks and PaintRightTicks to PaintTicks, which spaces large, medium and small ticks
 * evenly down the height. The lengths, division counts and _tickStyle come from the Tick base.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    internal class VerticalTick : Tick
    {
        public VerticalTick(Slide slide) : base(slide)
        {
        }

        public VerticalTick(Slide slide, Tick otherTick) : base(slide, otherTick)
        {
        }

        public override RectangleF GetPaintAreaExcludeSelf(RectangleF tickArea)
        {
            // Each column costs _indent plus the large tick length, 14 with the defaults, so Both
            // narrows the area by 28.
            float indent = _indent + _largeLength;

            switch (_tickStyle)
            {
                case TickStyle.BottomRight:
                    return new RectangleF(tickArea.X, tickArea.Y, tickArea.Width - indent, tickArea.Height);
                case TickStyle.TopLeft:
                    return new RectangleF(tickArea.X + indent, tickArea.Y, tickArea.Width - indent, tickArea.Height);
                case TickStyle.Both:
                    return new RectangleF(tickArea.X + indent, tickArea.Y, tickArea.Width - indent * 2, tickArea.Height);
                case TickStyle.None:
                    return tickArea;
                default:
                    throw new System.NotImplementedException();
            }
        }

        protected override void DoPaint(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;

            // The helpers read _tickPen, so they must run inside this using block. Smoothing is
            // set to Default afterwards, not back to the earlier mode.
            _tickPen = new Pen(TickColor, _thickness);
            using (_tickPen)
            {
                PaintLeftTicks(g, PaintArea);
                PaintRightTicks(g, PaintArea);
            }

            g.SmoothingMode = SmoothingMode.Default;
        }

        private void PaintLeftTicks(Graphics g, RectangleF tickArea)
        {
            if (_tickStyle == TickStyle.TopLeft || _tickStyle == TickStyle.Both)
                PaintTicks(g, tickArea.X, tickArea.Y, tickArea.Height, true);
        }

        private void PaintRightTicks(Graphics g, RectangleF tickArea)
        {
            // The right column begins _largeLength left of the right edge, so large ticks end on
            // that edge.
            if (_tickStyle == TickStyle.BottomRight || _tickStyle == TickStyle.Both)
                PaintTicks(g, tickArea.X + tickArea.Width - _largeLength, tickArea.Y, tickArea.Height, false);
        }
        /// <summary>
        /// Height 120 with 4 divisions, 3 medium and 2 small gives large ticks every 30 from the
        /// top, medium at +10 and +20 inside each division, and small at +5, +15 and +25. A zero
        /// count skips its loop, so the infinite step it yields is never used.
        /// </summary>
        private void PaintTicks(Graphics g, float x, float y, float height, bool drawFromRight)
        {
            float stepValueY = height / Slide.NumberOfDivisions;
            float mediumStep = stepValueY / _numberOfMediumDivisions;
            float smallStep = mediumStep / _numberOfSmallDivisions;

            for (int i = 0; i < Slide.NumberOfDivisions; i++)
            {
                float largeY = y + stepValueY * i;
                PaintLargeTick(g, x, largeY);

                for (int j = 0; j < _numberOfMediumDivisions; j++)
                {
                    float mediumY = largeY + mediumStep * j;

                    // j == 0 coincides with the large tick just drawn.
                    if (j != 0)
                        PaintMediumTick(g, x, mediumY, drawFromRight);

                    // k starts at 1 to skip the spot already holding a medium or large tick.
                    for (int k = 1; k < _numberOfSmallDivisions; k++)
                    {
                        float smallY = mediumY + smallStep * k;

                        PaintSmallTick(g, x, smallY, drawFromRight);
                    }
                }
            }

            // The loop marks only the start of each division, so the closing large tick at the
            // bottom is added here.
            PaintLargeTick(g, x, y + height);
        }

        private void PaintLargeTick(Graphics g, float x, float y)
        {
            g.DrawLine(_tickPen, x, y, x + _largeLength, y);
        }

        private void PaintMediumTick(Graphics g, float x, float y, bool drawFromRight)
        {
            // Left-column ticks are anchored at the column's right edge and right-column ticks at
            // its left edge, so short ticks sit on the side facing the middle of the tick area.
            if (drawFromRight)
                g.DrawLine(_tickPen, x + _largeLength, y, x + _largeLength - _mediumLength, y);
            else
                g.DrawLine(_tickPen, x, y, x + _mediumLength, y);
        }

        private void PaintSmallTick(Graphics g, float x, float y, bool drawFromRight)
        {
            if (drawFromRight)
                g.DrawLine(_tickPen, x + _largeLength, y, x + _largeLength - _smallLength, y);
            else
                g.DrawLine(_tickPen, x, y, x + _smallLength, y);
        }
    }
}
