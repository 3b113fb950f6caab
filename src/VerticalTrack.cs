/*
 * Supplies the vertical geometry for Track. The tracker fills the track's width and slides along
 * its height by the value ratio. The line is centred horizontally and spans the track's full
 * height. A mouse y coordinate maps back to a ratio, and in Normal direction ratio 0 is at the
 * bottom.
 */
using System.Drawing;

namespace ZendaRio.JY.GUI.Slider
{
    internal class VerticalTrack : Track
    {
        public VerticalTrack(Slide slide) : base(slide)
        {
            this.Tracker = new VerticalTracker(slide);
            this.TrackLine = new VerticalTrackLine(slide, this);
        }

        public VerticalTrack(Slide slide, Track otherTrack) : base(slide, otherTrack)
        {
            this.Tracker = new VerticalTracker(slide, otherTrack.Tracker);
            this.TrackLine = new VerticalTrackLine(slide, this, otherTrack.TrackLine);
        }

        protected override void ResizeTracker(RectangleF paintArea)
        {
            this.Tracker.SetWidth((int)paintArea.Width);
        }

        protected override void ResizeTrackLine(RectangleF paintArea)
        {
            // The line is only thinned to fit the track's width, never thickened.
            if (this.TrackLine.LineWidth > paintArea.Width)
            {
                this.TrackLine.SetThickness((int)paintArea.Width);
            }
        }

        protected override RectangleF GetTrackerPaintArea(RectangleF trackArea)
        {
            // With height 200, tracker 20 and ratio 0.25 the offset is 45. Normal puts y at Bottom
            // - 45 - 20, which is Y + 135, and Reverse puts it at Y + 45.
            double offset = (trackArea.Height - Tracker.TrackerSize.Height) * Slide.ValueComponent.GetValueRatio();
            float y;
            switch (_direction)
            {
                case Direction.Normal:
                    y = (float)(trackArea.Bottom - offset - Tracker.TrackerSize.Height);
                    break;
                case Direction.Reverse:
                    y = (float)(trackArea.Y + offset);
                    break;
                default:
                    throw new System.NotImplementedException();
            }
            return new RectangleF(trackArea.X, y, Tracker.TrackerSize.Width, Tracker.TrackerSize.Height);
        }

        protected override RectangleF GetTrackLinePaintArea(RectangleF trackArea)
        {
            // The line spans the whole track height with no inset at the ends.
            return new RectangleF(
                trackArea.X + trackArea.Width / 2 - TrackLine.LineWidth / 2,
                trackArea.Y,
                TrackLine.LineWidth,
                trackArea.Height);
        }

        protected override double GetRatioByPoint(Point point)
        {
            return GetRatioByDirection(point.Y);
        }

        private double GetRatioByDirection(int coordinate)
        {
            switch (Slide.Direction)
            {
                case Direction.Normal:
                    // Normal measures up the travel of the tracker's centre from the bottom, so a
                    // point above the top gives a ratio above 1; Value clamps it.
                    return (PaintArea.Bottom - Tracker.TrackerSize.Height / 2.0 - coordinate) / (PaintArea.Height - Tracker.TrackerSize.Height);
                case Direction.Reverse:
                    // Reverse measures down from the top: with Y 0, height 200 and tracker 20, y
                    // 10 gives (10 - 0 - 10) / 180 = 0.
                    return (coordinate - PaintArea.Y - Tracker.TrackerSize.Height / 2.0) / (PaintArea.Height - Tracker.TrackerSize.Height);
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
