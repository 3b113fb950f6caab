using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// Shared settings of the tick labels, which show the division values beside the ticks.
    /// </summary>
    internal abstract class TickText : SliderComponent
    {
        protected TickStyle _tickStyle = TickStyle.BottomRight;
        protected int _tickTextIndent = 5;
        protected float _largestTextWidth;
        protected Brush _textBrush;
        protected StringFormat _stringFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        public TickStyle TickTextStyle
        {
            get { return _tickStyle; }
            set
            {
                if (_tickStyle != value)
                {
                    _tickStyle = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public int TickTextIndent
        {
            get { return _tickTextIndent; }
            set
            {
                if (_tickTextIndent != value)
                {
                    _tickTextIndent = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        public TickText(Slide slide) : base(slide)
        {
        }

        /// <summary>
        /// Copies the settings from the labels of the other orientation when the slider is rebuilt.
        /// </summary>
        public TickText(Slide slide, TickText otherTickText) : base(slide)
        {
            _tickStyle = otherTickText._tickStyle;
            _tickTextIndent = otherTickText._tickTextIndent;
        }

        internal float LargestTextWidth { get { return _largestTextWidth; } }

        /// <summary>
        /// Measures the widest label in the slider's font; this runs before the layout, which
        /// reads the width.
        /// </summary>
        internal void UpdateLargestTextWidth()
        {
            _largestTextWidth = 0;
            foreach (string text in GetValuesTextsWithDirection())
            {
                _largestTextWidth = Math.Max(_largestTextWidth, TextUtil.GetTextSize(Slide.Font, text).Width);
            }
        }

        /// <summary>
        /// The division values as text, from the Min end for Normal and from the Max end for
        /// Reverse, so label i stands where the tracker's centre is at that value.
        /// </summary>
        protected string[] GetValuesTextsWithDirection()
        {
            double[] values = Slide.ValueComponent.Values;
            string[] texts = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                texts[i] = Math.Round(values[i], Slide.ValueComponent.ValueDecimals).ToString();
            }
            if (Slide.Direction == Direction.Reverse)
            {
                Array.Reverse(texts);
            }
            return texts;
        }
    }
}
