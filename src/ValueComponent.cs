/*
 * Holds the slider's number, kept between a minimum and a maximum, and converts it to and from a
 * 0-to-1 ratio for layout and dragging. Every step, jump and ratio helper goes through the
 * clamping Value setter. That setter refreshes the text boxes, raises the slide's value-changed
 * notification and relays out the slide. Changing Min or Max pulls the value into the new range
 * without that notification and rebuilds Values, the evenly spaced division points.
 */
using System;

namespace ZendaRio.JY.GUI.Slider
{
    internal class ValueComponent
    {
        private readonly Slide Slide;
        private double _value;
        private double _minimum;
        public double Value
        {
            get
            {
                // Reading rounds the stored value and keeps the result, so with 3 decimals 2.34567
                // becomes 2.346 permanently. GetValueRatio reads the field directly and may see it
                // unrounded.
                _value = Math.Round(_value, _valueDecimals);
                return _value;
            }
            set
            {
                // The equality test uses double.Epsilon, so it is effectively exact. An unchanged
                // value, once clamped, raises no event.
                if (IsSameDouble(Math.Max(_minimum, Math.Min(_maximum, value)), _value))
                {
                    return;
                }
                // With Min 0 and Max 10, setting 12 stores 10; if 10 was already stored, the check
                // above has already returned.
                if (value < _minimum)
                {
                    _value = _minimum;
                }
                else if (value > _maximum)
                {
                    _value = _maximum;
                }
                else
                {
                    _value = value;
                }
                // The text boxes update before the slide is notified, and layout runs last so the
                // tracker moves to the new value.
                OnValueChanged(_value);
                Slide.ResizeAndRepaint();
            }
        }

        public double Min
        {
            get { return _minimum; }
            set
            {
                // Min is capped at Max, so with Max 10 setting Min to 15 gives Min 10 and a
                // zero-width range.
                if (value > _maximum)
                {
                    value = _maximum;
                }
                if (!IsSameDouble(value, _minimum))
                {
                    _minimum = value;
                    if (_value < _minimum)
                    {
                        _value = _minimum;
                    }
                    // The division points depend on the range, so they are rebuilt on each bound
                    // change.
                    UpdateValues();
                    Slide.ResizeAndRepaint();
                }
            }
        }

        private double _maximum = 10.0;
        public double Max
        {
            get { return _maximum; }
            set
            {
                if (value < _minimum)
                {
                    value = _minimum;
                }
                if (!IsSameDouble(value, _maximum))
                {
                    _maximum = value;
                    if (_value > _maximum)
                    {
                        _value = _maximum;
                    }
                    UpdateValues();
                    Slide.ResizeAndRepaint();
                }
            }
        }

        private int _valueDecimals = 3;
        public int ValueDecimals
        {
            get { return _valueDecimals; }
            set
            {
                if(value != _valueDecimals && value >= 0 && value <= 10)
                {
                    _valueDecimals = value;
                    Slide.Repaint();
                }
            }
        }

        internal double[] Values { get; set; }

        private int _largeChange = 2;
        public int LargeChange
        {
            get { return _largeChange; }
            set
            {
                // Zero or negative steps are ignored.
                if (_largeChange != value && value > 0)
                {
                    _largeChange = value;
                }
            }
        }

        private double _smallChange = 1;
        public double SmallChange
        {
            get { return _smallChange; }
            set
            {
                if (_smallChange != value && value > 0)
                {
                    _smallChange = value;
                }
            }
        }

        public ValueComponent(Slide slide)
        {
            this.Slide = slide;
            // The constructor reads Slide.NumberOfDivisions, so the slide must be able to answer
            // it by then.
            UpdateValues();
        }

        internal void UpdateValues()
        {
            int divides = Slide.NumberOfDivisions;
            // Zero or one division leaves Min as the only point.
            if (divides <= 1)
            {
                Values = new double[] { _minimum };
            }
            else
            {
                Values = new double[divides + 1];
                // Min 0, Max 10 and 4 divisions give a step of 2.5 and the points 0, 2.5, 5, 7.5
                // and 10. The last point is set to Max directly so it equals Max exactly.
                double valueBetweenDivision = (_maximum - _minimum) / divides;
                for (int i = 0; i < divides; i++)
                {
                    Values[i] = _minimum + valueBetweenDivision * i;
                }
                Values[divides] = _maximum;
            }
        }

        private void OnValueChanged(double value)
        {
            Slide.ValueTextBox.UpdateValue();
            Slide.OnValueChanged(value);
        }

        internal void IncrementSmall()
        {
            ChangeValue(_smallChange);
        }

        internal void DecrementSmall()
        {
            ChangeValue(-_smallChange);
        }

        internal void IncrementLarge()
        {
            ChangeValue(_largeChange);
        }

        internal void DecrementLarge()
        {
            ChangeValue(-_largeChange);
        }

        private void ChangeValue(double change)
        {
            // Value += reads through the rounding getter, and the setter then clamps, so steps
            // past either end stop at Min or Max.
            Value += change;
        }

        internal void ToMax()
        {
            Value = _maximum;
        }

        internal void ToMin()
        {
            Value = _minimum;
        }

        internal void SetValueByRatio(double ratio)
        {
            // A ratio of 0.25 on a 0 to 10 range gives 2.5.
            Value = _minimum + (_maximum - _minimum) * ratio;
        }

        internal double GetValueRatio()
        {
            // A zero-width range returns 0, which avoids division by zero and keeps the tracker at
            // the start.
            if (IsSameDouble(_maximum, _minimum))
            {
                return 0;
            }
            if (IsSameDouble(_value, _minimum))
            {
                return 0;
            }
            return (_value - _minimum) / (_maximum - _minimum);
        }

        private bool IsSameDouble(double num1, double num2)
        {
            return Math.Abs(num1 - num2) <= double.Epsilon;
        }
    }
}
