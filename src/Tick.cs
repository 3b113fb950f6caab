/*
 * Holds the tick settings shared by the horizontal and vertical tick painters: the large, medium
 * and small mark lengths, the counts that split each slider division, indent, colour and style.
 * The setters clamp each length against its neighbours and keep division counts at 0 or at least
 * 2. They then call Slide.Repaint, or Slide.ResizeAndRepaint for the large and medium lengths,
 * indent and style. The copy constructor carries the settings over to a new instance.
 */
using System.Drawing;

namespace ZendaRio.JY.GUI.Slider
{
    abstract class Tick : SliderComponent
    {
        protected const int _thickness = 1;

        protected System.Windows.Forms.TickStyle _tickStyle = System.Windows.Forms.TickStyle.BottomRight;
        protected Color _tickColor = Color.FromArgb(148, 146, 148);

        protected int _largeLength = 4;
        protected int _mediumLength = 2;
        protected int _smallLength = 1;
        /// <summary>
        /// Defaults to 0, which makes the painters draw only large ticks. It also suppresses small
        /// ticks, whose loop is nested inside the medium one.
        /// </summary>
        protected int _numberOfMediumDivisions;
        protected int _numberOfSmallDivisions;
        protected int _indent = 10;
        /// <summary>
        /// Set by the derived DoPaint for one paint pass and disposed when that pass ends.
        /// </summary>
        protected Pen _tickPen;

        public int TickWidth
        {
            get
            {
                return _largeLength;
            }
            set
            {
                // Kept strictly longer than the medium tick: with medium 2, a request for 1 or 2
                // becomes 3.
                if (value <= _mediumLength)
                    value = _mediumLength + 1;

                if (_largeLength != value)
                {
                    _largeLength = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public int TickMediumWidth
        {
            get
            {
                return _mediumLength;
            }
            set
            {

                // Clamped into the gap between the small and large lengths: with the defaults 1
                // and 4, a request of 0 becomes 2 and 9 becomes 3.
                if (value <= _smallLength)
                    value = _smallLength + 1;
                else if (value >= _largeLength)
                    value = _largeLength - 1;

                if (_mediumLength != value)
                {
                    _mediumLength = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }
        public int TickSmallWidth
        {
            get
            {
                return _smallLength;
            }
            set
            {
                // Negative values become 0, and any value reaching the medium length becomes
                // medium - 1.
                if (value <= 0)
                    value = 0;
                else if (value >= _mediumLength)
                    value = _mediumLength - 1;

                if (_smallLength != value)
                {
                    _smallLength = value;
                    Slide.Repaint();
                }
            }
        }

        public int NumberOfMediumDivisions
        {
            get
            {
                return _numberOfMediumDivisions;
            }
            set
            {
                // Only 0 or values of 2 and up are kept: negatives become 0, and 1 becomes 2.
                if (value <= 0)
                    value = 0;
                else if (value <= 2)
                    value = 2;

                if (_numberOfMediumDivisions != value)
                {
                    _numberOfMediumDivisions = value;

                    // Zero medium divisions also clears the small count, since small ticks are
                    // drawn only inside medium steps.
                    if (_numberOfMediumDivisions == 0)
                        _numberOfSmallDivisions = 0;

                    Slide.Repaint();
                }
            }
        }

        public int NumberOfSmallDivisions
        {
            get
            {
                return _numberOfSmallDivisions;
            }
            set
            {
                if (value <= 0)
                    value = 0;
                else if (value <= 2)
                    value = 2;

                if (_numberOfSmallDivisions != value)
                {
                    _numberOfSmallDivisions = value;
                    Slide.Repaint();
                }
            }
        }

        public int TickIndent
        {
            get
            {
                return _indent;
            }
            set
            {
                // Not clamped; GetPaintAreaExcludeSelf subtracts the value exactly as given.
                if (_indent != value)
                {
                    _indent = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public Color TickColor
        {
            get
            {
                return _tickColor;
            }
            set
            {
                if (_tickColor != value)
                {
                    _tickColor = value;
                    Slide.Repaint();
                }
            }
        }

        public System.Windows.Forms.TickStyle TickStyle
        {
            get
            {
                return _tickStyle;
            }
            set
            {
                if (_tickStyle != value)
                {
                    _tickStyle = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public Tick(Slide slide) : base(slide)
        {
        }

        /// <summary>
        /// Copies every setting except the pen, which is created on each paint.
        /// </summary>
        public Tick(Slide slide, Tick otherTick) : base(slide)
        {
            _tickStyle = otherTick._tickStyle;
            _tickColor = otherTick._tickColor;

            _largeLength = otherTick._largeLength;
            _mediumLength = otherTick._mediumLength;
            _smallLength = otherTick._smallLength;
            _numberOfMediumDivisions = otherTick._numberOfMediumDivisions;
            _numberOfSmallDivisions = otherTick._numberOfSmallDivisions;
            _indent = otherTick._indent;
        }
    }
}
