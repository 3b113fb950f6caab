/*
 * Base for the slider's track, which owns a Tracker and a TrackLine, lays both out in its paint
 * area and turns mouse drags into values. Subclasses supply the orientation-specific sizes, the
 * areas and the mapping from a point to a 0-to-1 ratio. A press on the shown tracker or on the
 * line starts a drag, moves then feed Slide.ValueComponent, and a release ends it. TrackerStyle
 * and the hover flag decide whether the tracker is drawn.
 */
using System;
using System.Drawing;

namespace ZendaRio.JY.GUI.Slider
{
    internal abstract class Track : SliderComponent
    {
        public TrackerStyle TrackerStyle
        {
            get { return _trackerStyle; }
            set
            {
                if (_trackerStyle != value)
                {
                    _trackerStyle = value;
                    // A style change only alters what is drawn, so a repaint is enough.
                    Slide.Repaint();
                }
            }
        }

        internal bool IsHover
        {
            get { return _isHover; }
            set
            {
                if (_isHover != value)
                {
                    _isHover = value;
                    RedrawTrackerOnHover();
                }
            }
        }

        public Direction Direction
        {
            get { return _direction; }
            set
            {
                if (_direction != value)
                {
                    _direction = value;
                    // Direction moves the tracker, so the layout is recomputed before repainting.
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public Tracker Tracker { get; protected set; }
        public TrackLine TrackLine { get; protected set; }

        /// <summary>
        /// Defaults to AlwaysShow, so a new track draws its tracker.
        /// </summary>
        private TrackerStyle _trackerStyle = TrackerStyle.AlwaysShow;
        private bool _isHover;
        protected Direction _direction;
        private bool _dragging;

        public Track(Slide slide) : base(slide)
        {

        }

        /// <summary>
        /// Only the style and direction are copied when the orientation is switched; hover
        /// and drag state start fresh.
        /// </summary>
        public Track(Slide slide, Track otherTrack) : base(slide)
        {
            this._trackerStyle = otherTrack._trackerStyle;
            this._direction = otherTrack._direction;
        }

        //当滑块高度大于标线高度时，无论标线宽度多大，滑块都要包围标线
        private bool IsTrackerHeightGreaterThanTrackLineHeight()
        {
            return Tracker.TrackerSize.Height >= TrackLine.LineWidth;
        }

        public override RectangleF GetPaintAreaExcludeSelf(RectangleF trackArea)
        {
            throw new NotImplementedException();
        }

        protected override void DoSetPaintArea(RectangleF paintArea)
        {
            base.DoSetPaintArea(paintArea);
            // Each resize runs before its area is computed, because the area methods read
            // TrackerSize and LineWidth.
            ResizeTracker(paintArea);
            Tracker.SetPaintArea(GetTrackerPaintArea(paintArea));
            ResizeTrackLine(paintArea);
            TrackLine.SetPaintArea(GetTrackLinePaintArea(paintArea));
        }

        protected abstract RectangleF GetTrackerPaintArea(RectangleF trackArea);
        protected abstract RectangleF GetTrackLinePaintArea(RectangleF trackArea);
        protected abstract double GetRatioByPoint(Point point);
        protected abstract void ResizeTracker(RectangleF paintArea);
        protected abstract void ResizeTrackLine(RectangleF paintArea);

        protected override void DoPaint(Graphics g)
        {
            // The line is painted first so the tracker covers it.
            TrackLine.Paint(g);
            if (IsPaintTracker())
            {
                Tracker.Paint(g);
            }
        }

        private bool IsPaintTracker()
        {
            switch (_trackerStyle)
            {
                case TrackerStyle.AlwaysShow:
                    return true;
                case TrackerStyle.None:
                    return false;
                case TrackerStyle.Hide:
                    // With Hide, the tracker is drawn only while IsHover is set.
                    return _isHover;
                default:
                    throw new NotImplementedException();
            }
        }

        internal void MouseDown(Point mouseLocation)
        {
            // MouseOnTracker is false while the tracker is not drawn, so in that case only a press
            // on the line starts a drag.
            if (MouseOnTracker(mouseLocation) || MouseOnTrackLine(mouseLocation))
            {
                _dragging = true;
                // The immediate move makes a click jump the value to the pressed point without any
                // further motion.
                MouseMove(mouseLocation);
            }
        }

        internal void MouseMove(Point mouseLocation)
        {
            if (_dragging)
            {
                DragToNewValue(mouseLocation);
            }
        }

        internal void MouseUp()
        {
            // Cleared wherever the release happens, so later moves do nothing until the next press
            // that starts a drag.
            _dragging = false;
        }

        private bool MouseOnTracker(Point mouseLocation)
        {
            return IsPaintTracker() && Tracker.PaintArea.Contains(mouseLocation);
        }

        private bool MouseOnTrackLine(Point mouseLocation)
        {
            return TrackLine.PaintArea.Contains(mouseLocation);
        }

        private void DragToNewValue(Point mouseLocation)
        {
            // The Value setter clamps a ratio that falls outside 0 to 1.
            Slide.ValueComponent.SetValueByRatio(GetRatioByPoint(mouseLocation));
        }

        private void RedrawTrackerOnHover()
        {
            // Only Hide ties visibility to hover, so only Hide needs a repaint when hover changes.
            switch (this._trackerStyle)
            {
                case TrackerStyle.Hide:
                    Slide.Repaint();
                    break;

                case TrackerStyle.None:
                case TrackerStyle.AlwaysShow:
                    // no need to redraw on hover
                    break;

                default:
                    throw new NotImplementedException();
            }
        }
    }
}
