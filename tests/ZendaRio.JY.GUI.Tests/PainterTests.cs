/*
 * Paints a fixed rectangle onto a white bitmap with Painter, once by path and once by region, and
 * samples pixels for each ColorStyle. Solid fills with the first colour. Gradient goes from blue
 * to red along the bar, swapped in Reverse. Aqua is darker at the top than at the bottom. Pixels
 * outside the shape stay white.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xunit;
using ZendaRio.JY.GUI.Slider;

namespace ZendaRio.JY.GUI.Tests
{
    public class PainterTests
    {
        /// <summary>
        /// The shape runs from 10 to 90 across and from 10 to 30 down inside a 100×40 bitmap, so
        /// points such as (5, 5) and (95, 35) lie outside it.
        /// </summary>
        private static readonly RectangleF Area = new RectangleF(10, 10, 80, 20);

        private static Bitmap Paint(ColorStyle style, bool path, Direction direction = Direction.Normal)
        {
            Bitmap bitmap = new Bitmap(100, 40);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (GraphicsPath shape = new GraphicsPath())
            using (Region region = new Region(Area))
            {
                g.Clear(Color.White);
                shape.AddRectangle(Area);
                // Both entry points get the same shape, colours and orientation, so one test body
                // checks both.
                if (path)
                    Painter.PaintPath(g, shape, style, Color.Blue, Color.Red, Area, Orientation.Horizontal, direction);
                else
                    Painter.PaintRegion(g, region, style, Color.Blue, Color.Red, Area, Orientation.Horizontal, direction);
            }
            return bitmap;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EachStyleFillsOnlyTheShape(bool path)
        {
            using (Bitmap solid = Paint(ColorStyle.Solid, path))
            {
                Assert.Equal(Color.Blue.ToArgb(), solid.GetPixel(50, 20).ToArgb());
                Assert.Equal(Color.White.ToArgb(), solid.GetPixel(5, 5).ToArgb());
            }
            // Gradient runs from the first colour to the second, from the far end in Reverse.
            using (Bitmap gradient = Paint(ColorStyle.Gradient, path))
            using (Bitmap reverse = Paint(ColorStyle.Gradient, path, Direction.Reverse))
            {
                // Near the start corner blue outweighs red, and near the far corner red outweighs
                // blue.
                Assert.True(gradient.GetPixel(12, 12).B > gradient.GetPixel(12, 12).R);
                Assert.True(gradient.GetPixel(87, 27).R > gradient.GetPixel(87, 27).B);
                Assert.True(reverse.GetPixel(12, 12).R > reverse.GetPixel(12, 12).B);
                Assert.Equal(Color.White.ToArgb(), gradient.GetPixel(95, 35).ToArgb());
            }
            // Aqua lightens the colour across the thickness, from the top of a horizontal bar.
            using (Bitmap aqua = Paint(ColorStyle.Aqua, path))
            {
                // Rows 10 and 29 are the bar's first and last rows, so they compare the two edges
                // of its thickness.
                Color top = aqua.GetPixel(50, 10), bottom = aqua.GetPixel(50, 29);
                Assert.True(top.GetBrightness() < bottom.GetBrightness());
                Assert.Equal(Color.White.ToArgb(), aqua.GetPixel(50, 35).ToArgb());
            }
        }
    }
}
