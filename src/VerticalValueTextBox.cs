/*
 * Lays out the value text boxes above and below a vertical slider. GetPaintAreaExcludeSelf takes
 * each shown box's height plus the indent off the draw area for the track. SetPaintArea makes a
 * column one box wide and as tall as the draw area, centred on the track's middle.
 * SetTextBoxesLocation, run on each paint, pins the boxes to the column's top and bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    internal class VerticalValueTextBox : ValueTextBox
    {
        public VerticalValueTextBox(Slide slide) : base(slide) { }

        public VerticalValueTextBox(Slide slide, ValueTextBox otherValueTextBox)
            : base(slide, otherValueTextBox) { }

        public override RectangleF GetPaintAreaExcludeSelf(RectangleF drawArea)
        {
            // With a box 20 tall and indent 10, valueArea is 30. A 300-tall area then gives y + 30
            // and height 270 for TopLeft, while Inflate trims 30 from the top and bottom for Both,
            // leaving 240.
            float valueArea = _textBox1.Height + _textBoxIndent;
            switch (_textBoxStyle)
            {
                case TickStyle.TopLeft:
                    return new RectangleF(drawArea.X, drawArea.Y + valueArea, drawArea.Width, drawArea.Height - valueArea);
                case TickStyle.BottomRight:
                    return new RectangleF(drawArea.X, drawArea.Y, drawArea.Width, drawArea.Height - valueArea);
                case TickStyle.Both:
                    return RectangleF.Inflate(drawArea, 0, -valueArea);
                case TickStyle.None:
                    return drawArea;
                default:
                    throw new System.NotImplementedException();
            }
        }

        internal override void SetPaintArea(RectangleF drawArea, RectangleF trackArea)
        {
            float x = trackArea.X + trackArea.Width / 2;
            // Centres the column on the track's horizontal middle: a track from x 0 to 40 and a
            // box 30 wide put the column at x 5.
            PaintArea = new RectangleF(x - _textBox1.Width / 2, drawArea.Y, _textBox1.Width, drawArea.Height);
        }

        protected override void SetTextBoxesLocation()
        {
            switch (_textBoxStyle)
            {
                case TickStyle.TopLeft:
                    SetTopTextBoxLocation();
                    break;
                case TickStyle.BottomRight:
                    SetBottomTextBoxLocation();
                    break;
                case TickStyle.Both:
                    SetTopTextBoxLocation();
                    SetBottomTextBoxLocation();
                    break;
                case TickStyle.None:
                    break;
                default:
                    break;
            }
        }

        private void SetTopTextBoxLocation()
        {
            _textBox1.Location = new Point((int)PaintArea.X, (int)PaintArea.Y);
        }

        private void SetBottomTextBoxLocation()
        {
            // The bottom box's top edge sits one box height above the column's bottom.
            _textBox2.Location = new Point((int)PaintArea.X, (int)PaintArea.Bottom - _textBox2.Height);
        }
    }
}
