using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    /// <summary>
    /// Horizontal tick labels, drawn in a band above the track, below it or on both sides, from
    /// the left.
    /// </summary>
    internal class HorizontalTickText : TickText
    {
        public HorizontalTickText(Slide slide) : base(slide)
        {
        }

        public HorizontalTickText(Slide slide, TickText otherTickText) : base(slide, otherTickText)
        {
        }

        /// <summary>
        /// Removes the text height plus the indent from each labelled side.
        /// </summary>
        public override RectangleF GetPaintAreaExcludeSelf(RectangleF tickTextArea)
        {
            float indent = Slide.Font.Height + _tickTextIndent;

            switch (_tickStyle)
            {
                case TickStyle.BottomRight:
                    return new RectangleF(tickTextArea.X, tickTextArea.Y, tickTextArea.Width,
                                          tickTextArea.Height - indent);
                case TickStyle.TopLeft:
                    return new RectangleF(tickTextArea.X, tickTextArea.Y + indent, tickTextArea.Width,
                                          tickTextArea.Height - indent);
                case TickStyle.Both:
                    return new RectangleF(tickTextArea.X, tickTextArea.Y + indent, tickTextArea.Width,
                                          tickTextArea.Height - indent * 2);
                case TickStyle.None:
                    return tickTextArea;
                default:
                    throw new NotImplementedException();
            }
        }

        protected override void DoPaint(Graphics g)
        {
            string[] values = GetValuesTextsWithDirection();

            using (_textBrush = new SolidBrush(Slide.ForeColor))
            {
                PaintTopTexts(g, PaintArea, values);
                PaintBottomTexts(g, PaintArea, values);
            }
        }

        private void PaintTopTexts(Graphics g, RectangleF tickTextArea, string[] values)
        {
            if (_tickStyle == TickStyle.TopLeft || _tickStyle == TickStyle.Both)
                PaintTexts(g, tickTextArea.X, tickTextArea.Y, tickTextArea.Width, values);
        }

        private void PaintBottomTexts(Graphics g, RectangleF tickTextArea, string[] values)
        {
            if (_tickStyle == TickStyle.BottomRight || _tickStyle == TickStyle.Both)
                PaintTexts(g, tickTextArea.X, tickTextArea.Bottom - Slide.Font.Height, tickTextArea.Width, values);
        }

        /// <summary>
        /// Label i sits at i * step from the left, under the i-th large tick.
        /// </summary>
        private void PaintTexts(Graphics g, float x, float y, float width, string[] values)
        {
            float stepValueX = width / Slide.NumberOfDivisions;

            for (int i = 0; i < values.Length; i++)
                PaintText(g, x + stepValueX * i, y, values[i]);
        }

        /// <summary>
        /// The string format centres the text on the point, so y moves to the band's middle.
        /// </summary>
        private void PaintText(Graphics g, float x, float y, string value)
        {
            y += Slide.Font.Height / 2f;
            g.DrawString(value, Slide.Font, _textBrush, x, y, _stringFormat);
        }
    }
}
