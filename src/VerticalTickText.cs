/*
 * Writes the value labels of a vertical slider in a column on the left and/or right, using the
 * slider's font and fore colour. GetPaintAreaExcludeSelf removes, from each side in use, a column
 * as wide as the widest label plus the text indent. DoPaint takes the labels already ordered for
 * the direction and places them one per division, starting at the bottom.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    internal class VerticalTickText : TickText
    {
        public VerticalTickText(Slide slide) : base(slide)
        {
        }

        public VerticalTickText(Slide slide, TickText otherTickText) : base(slide, otherTickText)
        {
        }

        public override RectangleF GetPaintAreaExcludeSelf(RectangleF tickTextArea)
        {
            // The column width is the widest label plus _tickTextIndent, and Both takes it from
            // each side.
            float indent = _largestTextWidth + _tickTextIndent;

            switch (_tickStyle)
            {
                case TickStyle.BottomRight:
                    return new RectangleF(tickTextArea.X, tickTextArea.Y, tickTextArea.Width - indent,
                                          tickTextArea.Height);
                case TickStyle.TopLeft:
                    return new RectangleF(tickTextArea.X + indent, tickTextArea.Y, tickTextArea.Width - indent,
                                          tickTextArea.Height);
                case TickStyle.Both:
                    return new RectangleF(tickTextArea.X + indent, tickTextArea.Y, tickTextArea.Width - indent * 2,
                                          tickTextArea.Height);
                case TickStyle.None:
                    return tickTextArea;
                default:
                    throw new NotImplementedException();
            }
        }

        protected override void DoPaint(Graphics g)
        {
            string[] values = GetValuesTextsWithDirection();

            // PaintText reads _textBrush, so the brush is valid only inside this block.
            using (_textBrush = new SolidBrush(Slide.ForeColor))
            {
                PaintLeftTexts(g, PaintArea, values);
                PaintRightTexts(g, PaintArea, values);
            }
        }

        private void PaintLeftTexts(Graphics g, RectangleF tickTextArea, string[] values)
        {
            if (_tickStyle == TickStyle.TopLeft || _tickStyle == TickStyle.Both)
                PaintTexts(g, tickTextArea.X, tickTextArea.Y, tickTextArea.Height, values);
        }

        private void PaintRightTexts(Graphics g, RectangleF tickTextArea, string[] values)
        {
            // The right column starts one label width in from the right edge.
            if (_tickStyle == TickStyle.BottomRight || _tickStyle == TickStyle.Both)
                PaintTexts(g, tickTextArea.Right - _largestTextWidth, tickTextArea.Y, tickTextArea.Height, values);
        }

        private void PaintTexts(Graphics g, float x, float y, float height, string[] values)
        {
            float stepValueY = height / Slide.NumberOfDivisions;

            // Label i sits i steps up from the bottom: height 100 with 4 divisions puts labels at
            // y+100, y+75, y+50, y+25 and y.
            for (int i = 0; i < values.Length; i++)
                PaintText(g, x, y + height - stepValueY * i, values[i]);
        }

        private void PaintText(Graphics g, float x, float y, string value)
        {
            // x moves to the middle of the label column; how the text lines up with that point and
            // with y is set by _stringFormat.
            x += _largestTextWidth / 2;
            g.DrawString(value, Slide.Font, _textBrush, x, y, _stringFormat);
        }
    }
}
