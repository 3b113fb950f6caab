using System.Drawing;
using System.Windows.Forms;

namespace ZendaRio.JY.GUI.Slider
{
    internal static class TextUtil
    {
        public static Size GetTextSize(Font font, string text)
        {
            return TextRenderer.MeasureText(text, font);
        }

        /// <summary>
        /// Measures the value written with exactly that many decimals, so 10 with 3 gives "10.000".
        /// </summary>
        public static Size GetTextSizeExactDecimals(Font font, double value, int decimals)
        {
            return GetTextSize(font, value.ToString("F" + decimals));
        }
    }
}
