/*
 * Base for the slider's tracker: the path from Pill.GetPillPath over the paint area, painted with
 * the configured colour style on top of an optional shadow. Setting the paint area rebuilds
 * _trackerPath and disposes the previous path. DoPaint draws the 3-pixel border and the layered
 * shadow first, then the tracker on top. The colour setters only repaint, while TrackerSize calls
 * ResizeAndRepaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendaRio.JY.GUI.Slider
{
    abstract class Tracker : SliderComponent
    {
        protected ColorStyle _trackerColorStyle = ColorStyle.Aqua;
        protected Color _trackerColor = Color.DimGray;
        protected Color _trackerSecondColor = Color.White;
        protected Size _trackerSize = new Size(5, 15);

        const int _shadowBorderThickness = 3;

        protected GraphicsPath _trackerPath;

        public ColorStyle TrackerColorStyle
        {
            get { return _trackerColorStyle; }
            set
            {
                if (_trackerColorStyle != value)
                {
                    _trackerColorStyle = value;
                    Slide.Repaint();
                }
            }
        }

        public Color TrackerColor
        {
            get { return _trackerColor; }
            set
            {
                if (_trackerColor != value)
                {
                    _trackerColor = value;
                    Slide.Repaint();
                }
            }
        }

        public Color TrackerSecondColor
        {
            get { return _trackerSecondColor; }
            set
            {
                if (_trackerSecondColor != value)
                {
                    _trackerSecondColor = value;
                    Slide.Repaint();
                }
            }
        }

        public Size TrackerSize
        {
            get { return _trackerSize; }
            set
            {
                if (_trackerSize != value)
                {
                    _trackerSize = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public Tracker(Slide slide) : base(slide)
        {
        }

        public Tracker(Slide slide, Tracker otherTracker) : base(slide)
        {
            _trackerColorStyle = otherTracker._trackerColorStyle;
            _trackerColor = otherTracker._trackerColor;
            _trackerSecondColor = otherTracker._trackerSecondColor;
            // Width and height are swapped, so a 5×15 tracker becomes 15×5.
            _trackerSize = RotateTrackerSize(otherTracker._trackerSize);
        }

        public override RectangleF GetPaintAreaExcludeSelf(RectangleF trackerArea)
        {
            throw new System.NotImplementedException();
        }

        protected override void DoSetPaintArea(RectangleF paintArea)
        {
            base.DoSetPaintArea(paintArea);

            // The path belongs to this instance and is replaced each time the area changes.
            _trackerPath?.Dispose();
            _trackerPath = GetTrackerPath();
        }

        protected GraphicsPath GetTrackerPath()
        {
            return Pill.GetPillPath(PaintArea);
        }

        private Size RotateTrackerSize(Size size)
        {
            return new Size(size.Height, size.Width);
        }

        /// <summary>
        /// Size is a struct, so writing through the field changes this tracker's size in place,
        /// with no repaint.
        /// </summary>
        internal void SetWidth(int width)
        {
            _trackerSize.Width = width;
        }

        internal void SetHeight(int height)
        {
            _trackerSize.Height = height;
        }

        protected override void DoPaint(Graphics g)
        {
            // The shadow is painted first so the tracker covers its inner part.
            if (Slide.PaintShadow)
                PaintShadow(g);

            PaintTracker(g);
        }

        private void PaintTracker(Graphics g)
        {
            Painter.PaintPath(g, _trackerPath, _trackerColorStyle, _trackerColor, _trackerSecondColor, PaintArea, Slide.Orientation, Slide.Direction);
        }

        static private Color _shadowBorderColor = Color.FromArgb(154, 164, 184);

        /// <summary>
        /// The border is stroked along the tracker path first, then the layered shadow is added
        /// over it.
        /// </summary>
        protected void PaintShadow(Graphics g)
        {
            PaintShadowBorder(g);
            LayeredShadow.PaintLayered(g, _trackerPath);
        }

        private void PaintShadowBorder(Graphics g)
        {
            using (Pen pen = new Pen(_shadowBorderColor, _shadowBorderThickness))
            {
                g.DrawPath(pen, _trackerPath);
            }
        }
    }
}
