/*
 * Base for the slider's track line, whose filled part grows with the slider value. Whenever the
 * paint area is set, the line path is rebuilt. If a fill is shown, the region from the
 * orientation-specific GetFillRegion is rebuilt too, and the old objects are disposed. DoPaint
 * then layers the fill shadow, the line, the line shadow and the fill. Setters call Slide.Repaint,
 * or Slide.ResizeAndRepaint for the line width and for turning the fill on or off.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZendaRio.JY.GUI.Slider
{
    abstract class TrackLine : SliderComponent
    {
        protected Track _track;

        protected int _trackLineWidth = 3;
        protected Color _trackLineColor = Color.FromArgb(90, 93, 90);

        protected bool _fill = true;

        protected ColorStyle _fillStyle = ColorStyle.Aqua;
        protected Color _fillColor = Color.FromArgb(0, 161, 240);
        protected Color _fillSecondColor = Color.FromArgb(154, 180, 205);

        /// <summary>
        /// Owned by this instance; both objects are replaced and disposed in DoSetPaintArea.
        /// </summary>
        protected GraphicsPath _linePath;
        protected Region _fillRegion;

        public int LineWidth
        {
            get { return _trackLineWidth; }
            set
            {
                if (_trackLineWidth != value)
                {
                    _trackLineWidth = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public Color LineColor
        {
            get { return _trackLineColor; }
            set
            {
                if (_trackLineColor != value)
                {
                    _trackLineColor = value;
                    Slide.Repaint();                    
                }
            }
        }

        public bool Fill
        {
            get { return _fill; }
            set
            {
                if (_fill != value)
                {
                    _fill = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public ColorStyle FillStyle
        {
            get { return _fillStyle; }
            set
            {
                if (_fillStyle != value)
                {
                    _fillStyle = value;
                    Slide.Repaint();
                }
            }
        }

        public Color FillColor
        {
            get { return _fillColor; }
            set
            {
                if (_fillColor != value)
                {
                    _fillColor = value;
                    // The fill colours are drawn only while HasFill holds, so otherwise no repaint
                    // is requested.
                    if (HasFill())
                        Slide.Repaint();
                }
            }
        }

        public Color FillSecondColor
        {
            get { return _fillSecondColor; }
            set
            {
                if (_fillSecondColor != value)
                {
                    _fillSecondColor = value;
                    if (HasFill())
                        Slide.Repaint();
                }
            }
        }

        public TrackLine(Slide slide, Track track) : base(slide)
        {
            _track = track;
        }

        /// <summary>
        /// Takes the new track but copies only appearance settings. The path and region are built
        /// later, once a paint area is set.
        /// </summary>
        public TrackLine(Slide slide, Track track, TrackLine otherTrackLine) : base(slide)
        {
            _track = track;

            _trackLineWidth = otherTrackLine._trackLineWidth;
            _trackLineColor = otherTrackLine._trackLineColor;
            _fill = otherTrackLine._fill;
            _fillStyle = otherTrackLine._fillStyle;
            _fillColor = otherTrackLine._fillColor;
            _fillSecondColor = otherTrackLine._fillSecondColor;
        }

        public override RectangleF GetPaintAreaExcludeSelf(RectangleF trackLineArea)
        {
            throw new System.NotImplementedException();
        }

        protected GraphicsPath GetLinePath() 
        {
            return Pill.GetPillPath(PaintArea);
        }

        protected override void DoSetPaintArea(RectangleF paintArea)
        {
            base.DoSetPaintArea(paintArea);

            // The path must be rebuilt before the fill region, because GetFillRegion intersects
            // with _linePath.
            _linePath?.Dispose();
            _linePath = GetLinePath();
            // Without a fill, the previous region is left in place; DoPaint reads it only under
            // the same HasFill check.
            if(HasFill())
            {
                _fillRegion?.Dispose();
                _fillRegion = GetFillRegion(); 
            }
        }

        protected abstract Region GetFillRegion();

        /// <summary>
        /// Each step paints over the one before, so the fill ends up on top of both the line and
        /// its shadow.
        /// </summary>
        protected override void DoPaint(Graphics g)
        {
            if (HasFill() && Slide.PaintShadow) 
                PaintFillShadow(g);

            PaintLine(g);

            if (Slide.PaintShadow)
                PaintLineShadow(g);
            
            if (HasFill())
                PaintFill(g);
        }
       
        protected void PaintLine(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            using (Brush brush = new SolidBrush(_trackLineColor))
            {           
                g.FillPath(brush, _linePath);
            }
            g.SmoothingMode = SmoothingMode.Default;
        }

        protected void PaintFillShadow(Graphics g) 
        {            
            SimpleShadow.Paint(g, _fillRegion);
        }

        protected abstract void PaintLineShadow(Graphics g);

        private void PaintFill(Graphics g) 
        {
            Painter.PaintRegion(g, _fillRegion, _fillStyle, _fillColor, _fillSecondColor, PaintArea, Slide.Orientation, Slide.Direction);
        }

        /// <summary>
        /// Writes the width field directly, without the ResizeAndRepaint that LineWidth triggers.
        /// </summary>
        internal void SetThickness(int thickness)
        {
            _trackLineWidth = thickness;
        }

        private bool HasFill()
        {
            // A value ratio of exactly zero means an empty fill, so it counts as no fill.
            return _fill && Slide.ValueComponent.GetValueRatio() != 0;
        }
    }
}
