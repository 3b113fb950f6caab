/*
 * Supplies the horizontal geometry for Track. The tracker fills the track's height and slides
 * along its width by the value ratio. The line is centred vertically and inset by half a tracker
 * width at each end. A mouse x coordinate maps back to a ratio. Track.DoSetPaintArea calls the
 * resize and area methods, and its drag handling calls GetRatioByPoint.
 */
using System.Drawing;

namespace ZendaRio.JY.GUI.Slider
{
    internal class HorizontalTrack : Track
    {
        public HorizontalTrack(Slide slide) : base(slide)
        {
            Tracker = new HorizontalTracker(slide);
            TrackLine = new HorizontalTrackLine(slide, this);
        }

        public HorizontalTrack(Slide slide, Track otherTrack) : base(slide, otherTrack)
        {
            Tracker = new HorizontalTracker(slide, otherTrack.Tracker);
            TrackLine = new HorizontalTrackLine(slide, this, otherTrack.TrackLine);
        }

        protected override void ResizeTracker(RectangleF paintArea)
        {
            this.Tracker.SetHeight((int)paintArea.Height);
        }

        protected override void ResizeTrackLine(RectangleF paintArea)
        {
            // The line is only thinned to fit the track's height, never thickened.
            if (this.TrackLine.LineWidth > paintArea.Height)
            {
                this.TrackLine.SetThickness((int)paintArea.Height);
            }
        }

        protected override RectangleF GetTrackerPaintArea(RectangleF trackArea)
        {
            // The tracker travels over the width left after its own, so it never overhangs an end.
            // With width 200, tracker 20 and ratio 0.25 the offset is 45: Normal puts x at X + 45,
            // and Reverse at X + 200 - 45 - 20 = X + 135.
            double offset = (trackArea.Width - Tracker.TrackerSize.Width) * Slide.ValueComponent.GetValueRatio();
            float x;
            switch (_direction)
            {
                case Direction.Normal:
                    x = (float)(trackArea.X + offset);
                    break;
                case Direction.Reverse:
                    x = (float)(trackArea.Right - offset - Tracker.TrackerSize.Width);
                    break;
                default:
                    throw new System.NotImplementedException();
            }
            return new RectangleF(x, trackArea.Y, Tracker.TrackerSize.Width, Tracker.TrackerSize.Height);
        }

        protected override RectangleF GetTrackLinePaintArea(RectangleF trackArea)
        {
            // Inset by half a tracker width so the line's ends meet the tracker's centre at ratios
            // 0 and 1.
            return new RectangleF(
                trackArea.X + Tracker.TrackerSize.Width / 2,
                trackArea.Y + trackArea.Height / 2 - TrackLine.LineWidth / 2,
                trackArea.Width - Tracker.TrackerSize.Width,
                TrackLine.LineWidth);
        }

        protected override double GetRatioByPoint(Point point)
        {
            return GetRatioByDirection(point.X);
        }

        private double GetRatioByDirection(int coordinate)
        {
            switch (Slide.Direction)
            {
                case Direction.Normal:
                    // The ratio runs along the travel of the tracker's centre, so the tracker stays
                    // under the mouse. It can fall below 0 or above 1 when the mouse is past an
                    // end; Value clamps it afterwards.
                    return (coordinate - PaintArea.X - Tracker.TrackerSize.Width / 2.0) / (PaintArea.Width - Tracker.TrackerSize.Width);
                case Direction.Reverse:
                    // Reverse measures from the right edge: with PaintArea X 0, width 200 and
                    // tracker 20, x 10 gives (200 - 10 - 10) / 180 = 1.
                    return (PaintArea.Right - Tracker.TrackerSize.Width / 2.0 - coordinate) / (PaintArea.Width - Tracker.TrackerSize.Width);
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
