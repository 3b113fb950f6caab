/*
 * Base for the pair of value text boxes at the slider's ends. It does not own the boxes; it
 * reaches the slide's textBox1 and textBox2 and keeps both showing the same text, font and size.
 * UpdateValue, called after each value change, writes the rounded value into both boxes and
 * re-measures their width from Max at the text-box precision. Each paint shows, hides and
 * positions the boxes by TextBoxStyle, with subclasses supplying the layout, and optionally draws
 * shadows. Leaving a box or pressing Enter in it parses the typed text back into the slider's
 * value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    internal abstract class ValueTextBox : SliderComponent
    {
        /// <summary>
        /// Both properties forward to the slide's controls, so every instance on the same slide
        /// works on the same two boxes.
        /// </summary>
        protected TextBox _textBox1 { get { return Slide.textBox1; } }
        protected TextBox _textBox2 { get { return Slide.textBox2; } }

        public Font TextBoxFont
        {
            get { return _textBox1.Font; }
            set
            {
                if (_textBox1.Font != value)
                {
                    _textBox1.Font = value;
                    _textBox2.Font = value;
                    // Width and height are measured from the font, so both are re-measured before
                    // layout.
                    UpdateTextBoxesSize();
                    Slide.ResizeAndRepaint();
                }
            }
        }

        protected TickStyle _textBoxStyle;
        public TickStyle TextBoxStyle
        {
            get { return _textBoxStyle; }
            set
            {
                if (this._textBoxStyle != value)
                {
                    _textBoxStyle = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        protected int _textBoxDecimals = 3;
        public int TextBoxDecimals
        {
            get { return _textBoxDecimals; }
            set
            {
                // Only 1 to 10 is accepted; 0 and any other value are ignored.
                if (value != _textBoxDecimals && value > 0 && value <= 10)
                {
                    _textBoxDecimals = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        protected int _textBoxIndent = 10;
        public int TextBoxIndent
        {
            get { return _textBoxIndent; }
            set
            {
                if (this._textBoxIndent != value && value >= 0)
                {
                    this._textBoxIndent = value;
                    Slide.ResizeAndRepaint();
                }
            }
        }

        protected const int _textWidthIndent = 5;

        public ValueTextBox(Slide slide) : base(slide)
        {
            // Fonts are set first because UpdateValue measures widths with textBox1's font.
            InitializeTextBoxesFont();
            UpdateValue();
        }

        public ValueTextBox(Slide slide, ValueTextBox otherValueTextBox) : base(slide)
        {
            // Fonts and text are not reset, so the shared boxes keep what the earlier instance
            // set.
            this._textBoxStyle = otherValueTextBox._textBoxStyle;
            this._textBoxDecimals = otherValueTextBox._textBoxDecimals;
            this._textBoxIndent = otherValueTextBox._textBoxIndent;
        }

        private void InitializeTextBoxesFont()
        {
            _textBox1.Font = new Font("Verdana", 8.25F, FontStyle.Regular);
            _textBox2.Font = new Font("Verdana", 8.25F, FontStyle.Regular);
        }

        internal void UpdateValue()
        {
            string valueText = GetValueText();
            _textBox1.Text = valueText;
            _textBox2.Text = valueText;
            // Only the width is re-measured on a value change.
            UpdateTextBoxesWidth();
        }

        internal void UpdateTextBoxesSize()
        {
            UpdateTextBoxesWidth();
            UpdateTextBoxesHeight();
        }

        private void UpdateTextBoxesWidth()
        {
            // Both boxes get the widest text's width plus 10 pixels of padding, so a 40-pixel text
            // gives 50.
            int textWidth = GetWidestTextWidth() + 10;
            _textBox1.Width = textWidth;
            _textBox2.Width = textWidth;
        }

        private void UpdateTextBoxesHeight()
        {
            int textHeight = GetTextHeight();
            _textBox1.Height = textHeight;
            _textBox2.Height = textHeight;
        }

        private int GetTextHeight()
        {
            return TextUtil.GetTextSize(_textBox1.Font, GetValueText()).Height;
        }

        private int GetWidestTextWidth()
        {
            // Measured from Max at _textBoxDecimals, not from the current value, so the width
            // follows Max and the precision.
            return TextUtil.GetTextSizeExactDecimals(_textBox1.Font, Slide.ValueComponent.Max, _textBoxDecimals).Width;
        }

        internal string GetValueText()
        {
            // Rounded again at text-box precision, which can differ from ValueDecimals: 2.346 with
            // TextBoxDecimals 1 shows 2.3. ToString uses the current culture.
            return System.Math.Round(Slide.ValueComponent.Value, _textBoxDecimals).ToString();
        }

        private Rectangle GetTextBoxRectangle(TextBox textBox)
        {
            return new Rectangle(
                textBox.Location.X,
                textBox.Location.Y,
                textBox.Width,
                textBox.Height);
        }

        protected override void DoSetPaintArea(RectangleF drawArea)
        {
            throw new System.NotImplementedException();
        }

        internal abstract void SetPaintArea(RectangleF drawArea, RectangleF trackArea);
        protected abstract void SetTextBoxesLocation();

        protected override void DoPaint(Graphics g)
        {
            // Visibility and position are reapplied on every paint, so style and layout changes
            // show at the next paint.
            SetTextBoxesVisibility();
            SetTextBoxesLocation();
            if (Slide.PaintShadow)
            {
                PaintShadow(g);
            }
        }

        private void PaintShadow(Graphics g)
        {
            switch (_textBoxStyle)
            {
                case TickStyle.TopLeft:
                    PaintTextBoxShadow(g, _textBox1);
                    break;
                case TickStyle.BottomRight:
                    PaintTextBoxShadow(g, _textBox2);
                    break;
                case TickStyle.Both:
                    PaintTextBoxShadow(g, _textBox1);
                    PaintTextBoxShadow(g, _textBox2);
                    break;
                case TickStyle.None:
                    break;
                default:
                    throw new System.NotImplementedException();
            }
        }

        private void PaintTextBoxShadow(Graphics g, TextBox textBox)
        {
            SimpleShadow.Paint(g, GetTextBoxRectangle(textBox));
        }

        private void SetTextBoxesVisibility()
        {
            // TopLeft uses textBox1 and BottomRight uses textBox2, matching the shadow and
            // location code.
            switch (_textBoxStyle)
            {
                case TickStyle.TopLeft:
                    _textBox2.Hide();
                    _textBox1.Show();
                    break;
                case TickStyle.BottomRight:
                    _textBox1.Hide();
                    _textBox2.Show();
                    break;
                case TickStyle.Both:
                    _textBox1.Show();
                    _textBox2.Show();
                    break;
                case TickStyle.None:
                    _textBox1.Hide();
                    _textBox2.Hide();
                    break;
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// 失去焦点，更改滑动器Value
        /// </summary>
        internal void OnLeave(TextBox textBox)
        {
            TextBoxValueChange(textBox);
        }

        /// <summary>
        /// 键盘输入回车，更改滑动器Value
        /// </summary>
        internal void OnKeyDown(TextBox textBox, Keys key)
        {
            // Other keys are ignored.
            if (key == Keys.Return)
            {
                TextBoxValueChange(textBox);
            }
        }

        private void TextBoxValueChange(TextBox textBox)
        {
            double value;
            // Text that fails to parse under the current culture stays as typed, and the value is
            // unchanged. A parsed number goes through the clamping setter. If it equals the stored
            // value after clamping, the setter returns early and the box also keeps the typed
            // text.
            if (double.TryParse(textBox.Text, out value))
            {
                Slide.ValueComponent.Value = value;
            }
        }
    }
}
