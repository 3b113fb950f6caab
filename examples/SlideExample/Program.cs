/*
 * Builds a form with one horizontal and one vertical Slide and a shared label. Both sliders'
 * ValueChanged handlers write to that label, so it shows whichever slider changed last.
 * Application.Run shows the form until it is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZendaRio.JY.GUI.Slider;

namespace SlideExample
{
    /// <summary>
    /// One horizontal and one vertical slider; the label shows the value each one reports.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Form form = new Form { Text = "Slide example", ClientSize = new Size(480, 340) };
            Label label = new Label { Location = new Point(20, 300), AutoSize = true, Text = "Value: 0" };
            Slide horizontal = new Slide { Location = new Point(20, 20), Size = new Size(320, 80), TextBoxStyle = TickStyle.BottomRight };
            Slide vertical = new Slide { Location = new Point(360, 20), Size = new Size(100, 300) };
            // Setting Orientation after construction rebuilds the slider's parts as vertical ones
            // and lays them out again. TextBoxStyle is set afterwards on those rebuilt parts.
            vertical.Orientation = Orientation.Vertical;
            vertical.TextBoxStyle = TickStyle.TopLeft;
            horizontal.ValueChanged += (sender, value) => label.Text = "Value: " + value;
            vertical.ValueChanged += (sender, value) => label.Text = "Value: " + value;
            form.Controls.Add(horizontal);
            form.Controls.Add(vertical);
            form.Controls.Add(label);
            Application.Run(form);
        }
    }
}
