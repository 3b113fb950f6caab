/*
 * Draws the tick marks of a horizontal slider in bands above and/or below the track, and reports
 * how much of a given area is left once those bands are removed. GetPaintAreaExcludeSelf trims the
 * height for each band. DoPaint puts a pen in the shared _tickPen field and passes control through
 * PaintTopTicks and PaintBottomTicks to PaintTicks, which spaces large, medium and small ticks
 * evenly across the width. The lengths, division counts and _tickStyle come from the Tick base.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    internal class HorizontalTick : Tick
    {
        public HorizontalTick(Slide slide) : base(slide)
        {
        }

        public HorizontalTick(Slide slide, Tick otherTick) : base(slide, otherTick)
        {
        }

        public override RectangleF GetPaintAreaExcludeSelf(RectangleF tickArea)
        {
            // Each band takes _indent plus the large tick length from the area. With the defaults
            // 10 and 4 that is 14, so Both removes 28 from the height.
            float indent = _indent + _largeLength;

            switch (_tickStyle)
            {
                case TickStyle.BottomRight:
                    return new RectangleF(tickArea.X, tickArea.Y, tickArea.Width, tickArea.Height - indent);
                case TickStyle.TopLeft:
                    return new RectangleF(tickArea.X, tickArea.Y + indent, tickArea.Width, tickArea.Height - indent);
                case TickStyle.Both:
                    return new RectangleF(tickArea.X, tickArea.Y + indent, tickArea.Width, tickArea.Height - indent * 2);
                case TickStyle.None:
                    return tickArea;
                default:
                    throw new System.NotImplementedException();
            }
        }

        protected override void DoPaint(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;

            // The pen sits in the shared field only for the using block. PaintLargeTick,
            // PaintMediumTick and PaintSmallTick read _tickPen, so they must run inside it.
            // Smoothing is set to Default afterwards, not back to the earlier mode.
            _tickPen = new Pen(TickColor, _thickness);
            using (_tickPen)
            {
                PaintTopTicks(g, PaintArea);
                PaintBottomTicks(g, PaintArea);
            }

            g.SmoothingMode = SmoothingMode.Default;
        }

        private void PaintTopTicks(Graphics g, RectangleF tickArea)
        {
            if (_tickStyle == TickStyle.TopLeft || _tickStyle == TickStyle.Both)
                PaintTicks(g, tickArea.X, tickArea.Y, tickArea.Width, true);
        }

        private void PaintBottomTicks(Graphics g, RectangleF tickArea)
        {
            // The bottom band starts _largeLength above the bottom edge, so large ticks end
            // exactly on that edge.
            if (_tickStyle == TickStyle.BottomRight || _tickStyle == TickStyle.Both)
                PaintTicks(g, tickArea.X, tickArea.Y + tickArea.Height - _largeLength, tickArea.Width, false);
        }
        /// <summary>
        /// Large ticks fall at every 1/NumberOfDivisions of the width, medium ticks split each
        /// division, and small ticks split each medium step. For example, width 100 with 5
        /// divisions, 2 medium and 2 small gives large ticks at 0, 20 … 100, medium at 10, 30 …,
        /// and small at 5, 15, 25 …. A zero count skips its loop, so the infinite step from
        /// dividing by it is never used.
        /// </summary>
        private void PaintTicks(Graphics g, float x, float y, float width, bool drawFromBottom)
        {
            float stepValueX = width / Slide.NumberOfDivisions;
            float mediumStep = stepValueX / _numberOfMediumDivisions;
            float smallStep = mediumStep / _numberOfSmallDivisions;

            for (int i = 0; i < Slide.NumberOfDivisions; i++)
            {
                float largeX = x + stepValueX * i;
                PaintLargeTick(g, largeX, y);

                for (int j = 0; j < _numberOfMediumDivisions; j++)
                {
                    float mediumX = largeX + mediumStep * j;

                    // j == 0 lies on the large tick just drawn, so no medium tick goes there.
                    if (j != 0)
                        PaintMediumTick(g, mediumX, y, drawFromBottom);

                    // k starts at 1 because k == 0 would land on the medium or large tick already
                    // drawn.
                    for (int k = 1; k < _numberOfSmallDivisions; k++)
                    {
                        float smallX = mediumX + smallStep * k;

                        PaintSmallTick(g, smallX, y, drawFromBottom);
                    }
                }
            }

            // The loop draws only the start of each division, so the closing large tick at the far
            // end is added here.
            PaintLargeTick(g, x + width, y);
        }

        private void PaintLargeTick(Graphics g, float x, float y)
        {
            g.DrawLine(_tickPen, x, y, x, y + _largeLength);
        }

        private void PaintMediumTick(Graphics g, float x, float y, bool drawFromBottom)
        {
            // Top-band ticks (drawFromBottom true) are anchored at the band's lower edge and
            // bottom-band ticks at its upper edge, so shorter ticks always sit on the side facing
            // the middle of the tick area.
            if (drawFromBottom)
                g.DrawLine(_tickPen, x, y + _largeLength, x, y + _largeLength - _mediumLength);
            else
                g.DrawLine(_tickPen, x, y, x, y + _mediumLength);
        }

        private void PaintSmallTick(Graphics g, float x, float y, bool drawFromBottom)
        {
            if (drawFromBottom)
                g.DrawLine(_tickPen, x, y + _largeLength, x, y + _largeLength - _smallLength);
            else
                g.DrawLine(_tickPen, x, y, x, y + _smallLength);
        }
    }
}
