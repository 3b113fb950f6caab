/*
 * Slide hosts a slider made of four parts (track, ticks, tick labels and value text boxes) and a
 * ValueComponent that holds the value and its range. Public properties forward to whichever part
 * owns the setting. Settings that change the layout call ResizeAndRepaint, which lets each part
 * take its room from the client area in turn and then gives out the final areas. Changing
 * Orientation replaces the four parts with versions for the other axis, built from the old ones.
 * Mouse events go to the track, keys step the value through ValueComponent, and OnValueChanged
 * raises ValueChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// A slider control: a track with a tracker to drag, ticks, tick labels and text boxes that
    /// show and take the value. Its parts are internal, so it hands on their settings.
    /// </summary>
    public class Slide : Control
    {
        /// <summary>
        /// The two value boxes are children of this control. Their Leave and KeyDown events are
        /// passed to ValueTextBox together with the box that raised them.
        /// </summary>
        internal TextBox textBox1;
        internal TextBox textBox2;

        private Orientation _orientation = Orientation.Horizontal;
        /// <summary>
        /// Large divisions. ValueComponent recomputes its division values from this, and horizontal
        /// labels are spaced at width divided by this count.
        /// </summary>
        private int _numberOfDivisions = 5;
        private bool _paintShadow = true;

        internal ValueComponent ValueComponent { get; private set; }
        internal Track Track { get; private set; }
        internal Tick Tick { get; private set; }
        internal TickText TickText { get; private set; }
        internal ValueTextBox ValueTextBox { get; private set; }

        /// <summary>
        /// Raised with the new value whenever Value changes.
        /// </summary>
        public event EventHandler<double> ValueChanged;

        public Slide()
        {
            DoubleBuffered = true;
            textBox1 = new TextBox();
            textBox2 = new TextBox();
            foreach (TextBox textBox in new TextBox[] { textBox1, textBox2 })
            {
                // These lambdas read the ValueTextBox property each time they run. After an
                // Orientation change they therefore reach the rebuilt part, not the one created
                // here.
                textBox.Leave += (sender, e) => ValueTextBox.OnLeave((TextBox)sender);
                textBox.KeyDown += (sender, e) => ValueTextBox.OnKeyDown((TextBox)sender, e.KeyCode);
                // Left out of the tab order, so tabbing and activation focus the slider, whose keys
                // step the value, and not a box inside it.
                textBox.TabStop = false;
                Controls.Add(textBox);
            }
            // ValueComponent reads NumberOfDivisions, and ValueTextBox reads the text boxes and
            // ValueComponent.
            ValueComponent = new ValueComponent(this);
            // Horizontal parts come first, matching the default _orientation. The Orientation
            // setter swaps them later.
            Track = new HorizontalTrack(this);
            Tick = new HorizontalTick(this);
            TickText = new HorizontalTickText(this);
            ValueTextBox = new HorizontalValueTextBox(this);
            // Resizing lays the parts out.
            Size = new Size(300, 60);
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                // Returning on an unchanged value keeps the current parts instead of rebuilding
                // them.
                if (_orientation == value)
                {
                    return;
                }
                _orientation = value;
                // The parts are rebuilt from the current ones, so every setting carries over.
                if (value == Orientation.Horizontal)
                {
                    Track = new HorizontalTrack(this, Track);
                    Tick = new HorizontalTick(this, Tick);
                    TickText = new HorizontalTickText(this, TickText);
                    ValueTextBox = new HorizontalValueTextBox(this, ValueTextBox);
                }
                else
                {
                    Track = new VerticalTrack(this, Track);
                    Tick = new VerticalTick(this, Tick);
                    TickText = new VerticalTickText(this, TickText);
                    ValueTextBox = new VerticalValueTextBox(this, ValueTextBox);
                }
                // The rebuilt parts lay out along the other axis, so the whole layout has to run
                // again.
                ResizeAndRepaint();
            }
        }

        public int NumberOfDivisions
        {
            get { return _numberOfDivisions; }
            set
            {
                if (_numberOfDivisions != value)
                {
                    _numberOfDivisions = value;
                    // The division values are recomputed before layout, because ResizeAndRepaint
                    // measures the label widths from those values.
                    ValueComponent.UpdateValues();
                    ResizeAndRepaint();
                }
            }
        }

        public bool PaintShadow
        {
            get { return _paintShadow; }
            set
            {
                if (_paintShadow != value)
                {
                    _paintShadow = value;
                    // This only repaints; there is no new layout.
                    Repaint();
                }
            }
        }

        /// <summary>
        /// Value, range and step settings live in ValueComponent and are only forwarded from here.
        /// Any checking of them, and the ValueChanged notification, happens there.
        /// </summary>
        public double Value { get { return ValueComponent.Value; } set { ValueComponent.Value = value; } }
        public double Min { get { return ValueComponent.Min; } set { ValueComponent.Min = value; } }
        public double Max { get { return ValueComponent.Max; } set { ValueComponent.Max = value; } }
        public int ValueDecimals { get { return ValueComponent.ValueDecimals; } set { ValueComponent.ValueDecimals = value; } }
        public double SmallChange { get { return ValueComponent.SmallChange; } set { ValueComponent.SmallChange = value; } }
        public int LargeChange { get { return ValueComponent.LargeChange; } set { ValueComponent.LargeChange = value; } }

        /// <summary>
        /// Track settings are forwarded through the Track property. They always reach the track
        /// that the current orientation built.
        /// </summary>
        public TrackerStyle TrackerStyle { get { return Track.TrackerStyle; } set { Track.TrackerStyle = value; } }
        public Direction Direction { get { return Track.Direction; } set { Track.Direction = value; } }

        public ColorStyle TrackerColorStyle { get { return Track.Tracker.TrackerColorStyle; } set { Track.Tracker.TrackerColorStyle = value; } }
        public Color TrackerColor { get { return Track.Tracker.TrackerColor; } set { Track.Tracker.TrackerColor = value; } }
        public Color TrackerSecondColor { get { return Track.Tracker.TrackerSecondColor; } set { Track.Tracker.TrackerSecondColor = value; } }
        public Size TrackerSize { get { return Track.Tracker.TrackerSize; } set { Track.Tracker.TrackerSize = value; } }

        public int LineWidth { get { return Track.TrackLine.LineWidth; } set { Track.TrackLine.LineWidth = value; } }
        public Color LineColor { get { return Track.TrackLine.LineColor; } set { Track.TrackLine.LineColor = value; } }
        public bool Fill { get { return Track.TrackLine.Fill; } set { Track.TrackLine.Fill = value; } }
        public ColorStyle FillStyle { get { return Track.TrackLine.FillStyle; } set { Track.TrackLine.FillStyle = value; } }
        public Color FillColor { get { return Track.TrackLine.FillColor; } set { Track.TrackLine.FillColor = value; } }
        public Color FillSecondColor { get { return Track.TrackLine.FillSecondColor; } set { Track.TrackLine.FillSecondColor = value; } }

        public TickStyle TickStyle { get { return Tick.TickStyle; } set { Tick.TickStyle = value; } }
        public Color TickColor { get { return Tick.TickColor; } set { Tick.TickColor = value; } }
        public int TickWidth { get { return Tick.TickWidth; } set { Tick.TickWidth = value; } }
        public int TickMediumWidth { get { return Tick.TickMediumWidth; } set { Tick.TickMediumWidth = value; } }
        public int TickSmallWidth { get { return Tick.TickSmallWidth; } set { Tick.TickSmallWidth = value; } }
        public int NumberOfMediumDivisions { get { return Tick.NumberOfMediumDivisions; } set { Tick.NumberOfMediumDivisions = value; } }
        public int NumberOfSmallDivisions { get { return Tick.NumberOfSmallDivisions; } set { Tick.NumberOfSmallDivisions = value; } }
        public int TickIndent { get { return Tick.TickIndent; } set { Tick.TickIndent = value; } }

        public TickStyle TickTextStyle { get { return TickText.TickTextStyle; } set { TickText.TickTextStyle = value; } }
        public int TickTextIndent { get { return TickText.TickTextIndent; } set { TickText.TickTextIndent = value; } }

        public Font TextBoxFont { get { return ValueTextBox.TextBoxFont; } set { ValueTextBox.TextBoxFont = value; } }
        public TickStyle TextBoxStyle { get { return ValueTextBox.TextBoxStyle; } set { ValueTextBox.TextBoxStyle = value; } }
        public int TextBoxDecimals { get { return ValueTextBox.TextBoxDecimals; } set { ValueTextBox.TextBoxDecimals = value; } }
        public int TextBoxIndent { get { return ValueTextBox.TextBoxIndent; } set { ValueTextBox.TextBoxIndent = value; } }

        protected internal virtual void OnValueChanged(double value)
        {
            // With no handler attached, the null-conditional call does nothing.
            ValueChanged?.Invoke(this, value);
        }

        internal void Repaint()
        {
            // Invalidate only queues a paint; OnPaint runs later from the message loop.
            Invalidate();
        }

        /// <summary>
        /// Lays every part out again: the value text boxes take their room from the client area,
        /// less half a label at each end, then the labels, then the ticks, and the rest is the
        /// track's.
        /// </summary>
        internal void ResizeAndRepaint()
        {
            // The base constructor resizes before the parts exist.
            if (ValueTextBox == null)
            {
                return;
            }
            // The value text and the widest label are updated before any area is computed, because
            // the inflation below reads LargestTextWidth.
            ValueTextBox.UpdateValue();
            TickText.UpdateLargestTextWidth();
            RectangleF drawArea = ClientRectangle;
            // The end labels are centred on the ends of the tracker's travel, so half a label is
            // kept free at each end of the axis.
            if (TickText.TickTextStyle != TickStyle.None)
            {
                if (_orientation == Orientation.Horizontal)
                {
                    // Example: with a widest label of 40 px on a 300 px client area, 20 px is kept
                    // free at each end, so the parts share 260 px.
                    drawArea.Inflate(-TickText.LargestTextWidth / 2, 0);
                }
                else
                {
                    // A vertical label is one line high, so half the font height is kept at the
                    // top and at the bottom.
                    drawArea.Inflate(0, -Font.Height / 2f);
                }
            }
            // Each part gets what its outer neighbour leaves: text boxes first, then labels, then
            // ticks, and the track keeps the rest.
            RectangleF tickTextArea = ValueTextBox.GetPaintAreaExcludeSelf(drawArea);
            RectangleF tickArea = TickText.GetPaintAreaExcludeSelf(tickTextArea);
            RectangleF trackArea = Tick.GetPaintAreaExcludeSelf(tickArea);
            Track.SetPaintArea(trackArea);
            // Labels and ticks are narrowed to the tracker's travel only after trackArea is known,
            // since that span is measured from it.
            TickText.SetPaintArea(SpanTrackerTravel(tickTextArea, trackArea));
            Tick.SetPaintArea(SpanTrackerTravel(tickArea, trackArea));
            ValueTextBox.SetPaintArea(drawArea, trackArea);
            Repaint();
        }

        /// <summary>
        /// Ticks and labels run along the travel of the tracker's centre, so the i-th large tick
        /// stands where the tracker's centre is at Values[i].
        /// </summary>
        private RectangleF SpanTrackerTravel(RectangleF area, RectangleF trackArea)
        {
            Size tracker = Track.Tracker.TrackerSize;
            if (_orientation == Orientation.Horizontal)
            {
                // Example: a track at X 20 and 260 wide with a 10 px wide tracker gives a span
                // from 25 that is 250 wide. It ends at 275, the tracker centre's rightmost point.
                return new RectangleF(trackArea.X + tracker.Width / 2f, area.Y, trackArea.Width - tracker.Width, area.Height);
            }
            return new RectangleF(area.X, trackArea.Y + tracker.Height / 2f, area.Width, trackArea.Height - tracker.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Ticks and labels are drawn before the track, so the track and tracker cover them
            // where they overlap. The text boxes' painting comes last.
            Tick.Paint(e.Graphics);
            TickText.Paint(e.Graphics);
            Track.Paint(e.Graphics);
            ValueTextBox.Paint(e.Graphics);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeAndRepaint();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            ResizeAndRepaint();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus on a click lets the arrow keys act on this slider right after a drag.
            Focus();
            Track.MouseDown(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Track.MouseMove(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Track.MouseUp();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Track.IsHover = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Track.IsHover = false;
        }

        /// <summary>
        /// The arrow keys would otherwise move the focus to the next control.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // Returning true for the four arrows lets them reach OnKeyDown. Every other key keeps
            // the base handling.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Right and Up both increase and Left and Down both decrease, so the arrows work the
            // same way on either orientation. Keys not listed do nothing.
            switch (e.KeyCode)
            {
                case Keys.Right:
                case Keys.Up:
                    ValueComponent.IncrementSmall();
                    break;
                case Keys.Left:
                case Keys.Down:
                    ValueComponent.DecrementSmall();
                    break;
                case Keys.PageUp:
                    ValueComponent.IncrementLarge();
                    break;
                case Keys.PageDown:
                    ValueComponent.DecrementLarge();
                    break;
                case Keys.Home:
                    ValueComponent.ToMin();
                    break;
                case Keys.End:
                    ValueComponent.ToMax();
                    break;
            }
        }
    }
}
