/*
 * Lays out the value text boxes left and right of a horizontal slider. GetPaintAreaExcludeSelf
 * takes each shown box's width plus the indent off the draw area and leaves the rest for the
 * track. SetPaintArea makes a strip as wide as the draw area and one box tall, centred on the
 * track's middle. SetTextBoxesLocation, run on each paint, pins the boxes to that strip's ends.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    internal class HorizontalValueTextBox : ValueTextBox
    {
        public HorizontalValueTextBox(Slide slide) : base(slide) { }

        public HorizontalValueTextBox(Slide slide, ValueTextBox otherValueTextBox)
            : base(slide, otherValueTextBox) { }

        public override RectangleF GetPaintAreaExcludeSelf(RectangleF drawArea)
        {
            // With a box 50 wide and indent 10, valueArea is 60. A 300-wide area then gives x + 60
            // and width 240 for TopLeft, while Inflate trims 60 from each side for Both, leaving
            // 180.
            float valueArea = _textBox1.Width + _textBoxIndent;
            switch(_textBoxStyle)
            {
                case TickStyle.TopLeft:
                    return new RectangleF(drawArea.X + valueArea, drawArea.Y, drawArea.Width - valueArea, drawArea.Height);
                case TickStyle.BottomRight:
                    return new RectangleF(drawArea.X, drawArea.Y, drawArea.Width - valueArea, drawArea.Height);
                case TickStyle.Both:
                    return RectangleF.Inflate(drawArea, -valueArea, 0);
                case TickStyle.None:
                    return drawArea;
                default:
                    throw new System.NotImplementedException();
            }
        }

        internal override void SetPaintArea(RectangleF drawArea, RectangleF trackArea)
        {
            float y = trackArea.Y + trackArea.Height / 2;
            // Centres the strip on the track's vertical middle: a track from y 0 to 40 and a box
            // 20 tall put the strip at y 10.
            PaintArea = new RectangleF(drawArea.X, y - _textBox1.Height / 2, drawArea.Width, _textBox1.Height);
        }

        protected override void SetTextBoxesLocation()
        {
            switch (_textBoxStyle)
            {
                case TickStyle.TopLeft:
                    SetLeftTextBoxLocation();
                    break;
                case TickStyle.BottomRight:
                    SetRightTextBoxLocation();
                    break;
                case TickStyle.Both:
                    SetLeftTextBoxLocation();
                    SetRightTextBoxLocation();
                    break;
                case TickStyle.None:
                    break;
                default:
                    break;
            }
        }

        private void SetLeftTextBoxLocation()
        {
            _textBox1.Location = new Point((int)PaintArea.X, (int)PaintArea.Y);
        }

        private void SetRightTextBoxLocation()
        {
            // Uses textBox1's width, which matches textBox2's because ValueTextBox sizes both
            // boxes together.
            _textBox2.Location = new Point((int)(PaintArea.Right - _textBox1.Width), (int)PaintArea.Y);
        }
    }
}
