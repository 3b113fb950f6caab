/*
 * Tests for the Slide control, each run against a fresh 300×80 slide inside a shown 400×300 form,
 * because xUnit builds a new class instance for every test. The control's protected mouse, key and
 * focus handlers are invoked through reflection, so no real input is needed. Results are checked
 * through its paint areas, value boxes and properties. Appearance is checked by rendering the
 * slide to a bitmap. Test parallelization is turned off for the whole assembly, so only one form
 * and its message loop exist at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZendaRio.JY.GUI.Slider;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZendaRio.JY.GUI.Tests
{
    public class SlideTests : IDisposable
    {
        private readonly Form _form = new Form { ClientSize = new Size(400, 300) };
        private readonly Slide _slide = new Slide { Location = new Point(10, 10), Size = new Size(300, 80) };

        /// <summary>
        /// Showing the form and pumping messages creates the window handles and runs layout, so
        /// paint areas and box positions are set before any assertion reads them.
        /// </summary>
        public SlideTests()
        {
            _form.Controls.Add(_slide);
            _form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Disposing the form also disposes the slide, because the slide is among its child
        /// controls.
        /// </summary>
        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// Finds a non-public instance method declared on Control whose parameter types exactly
        /// match the runtime types of the arguments, so no argument may be null. Invoke dispatches
        /// virtually, so the Slide or TextBox override runs; for example, a Keys value selects
        /// IsInputKey(Keys).
        /// </summary>
        private static object Call(Control control, string method, params object[] args)
        {
            return typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(control, args);
        }

        /// <summary>
        /// Simulates a single left-button event; coordinates are truncated to whole pixels, so
        /// fractional track positions round toward zero.
        /// </summary>
        private void Mouse(string method, PointF point)
        {
            Call(_slide, method, new MouseEventArgs(MouseButtons.Left, 1, (int)point.X, (int)point.Y, 0));
        }

        /// <summary>
        /// The caller owns the returned bitmap and must dispose it.
        /// </summary>
        private Bitmap Render()
        {
            Bitmap bitmap = new Bitmap(_slide.Width, _slide.Height);
            _slide.DrawToBitmap(bitmap, new Rectangle(Point.Empty, _slide.Size));
            return bitmap;
        }

        [Fact]
        public void HorizontalSlideShowsTrackTicksLabelsAndBoxes()
        {
            _slide.TextBoxStyle = TickStyle.Both;
            _slide.Value = 5;
            Application.DoEvents();

            // With the default range 0 to 10, a value of 5 should put the tracker's centre on the
            // line's centre, compared to whole pixels by precision 0.
            RectangleF line = _slide.Track.TrackLine.PaintArea;
            RectangleF tracker = _slide.Track.Tracker.PaintArea;
            Assert.True(_slide.textBox1.Visible && _slide.textBox2.Visible);
            Assert.True(_slide.textBox1.Right <= line.Left && _slide.textBox2.Left >= line.Right);
            Assert.Equal(line.X + line.Width / 2, tracker.X + tracker.Width / 2, 0);
            // From top to bottom the order must be tracker, then ticks, then tick labels.
            Assert.True(tracker.Bottom < _slide.Tick.PaintArea.Bottom && _slide.Tick.PaintArea.Bottom < _slide.TickText.PaintArea.Bottom);
            Assert.Equal("5", _slide.textBox1.Text);
            using (Bitmap bitmap = Render())
            {
                // A pixel a quarter along the line, below value 5, must be painted in something
                // other than the back colour.
                Color fill = bitmap.GetPixel((int)(line.X + line.Width / 4), (int)(line.Y + line.Height / 2));
                Assert.NotEqual(_slide.BackColor.ToArgb(), fill.ToArgb());
            }

            // The end labels, centred on the ends of the travel, are drawn whole.
            _slide.TextBoxStyle = TickStyle.None;
            _slide.Min = -100;
            RectangleF labels = _slide.TickText.PaintArea;
            // The label "-100" at the Min end reaches half its width left of the labels area, and
            // the Max label "10" reaches half its width to the right.
            Assert.True(labels.Left - TextUtil.GetTextSize(_slide.Font, "-100").Width / 2 >= 0);
            Assert.True(labels.Right + TextUtil.GetTextSize(_slide.Font, "10").Width / 2 <= _slide.ClientSize.Width);
        }

        [Fact]
        public void SwitchingToVerticalKeepsTheSettings()
        {
            _slide.Max = 20;
            _slide.Value = 7;
            _slide.Direction = Direction.Reverse;
            _slide.TrackerColor = Color.Red;
            // The 8 given as a width while horizontal is read back below as the height, so the
            // tracker size follows the orientation.
            _slide.TrackerSize = new Size(8, 20);
            _slide.FillStyle = ColorStyle.Gradient;
            _slide.LineWidth = 6;
            _slide.TickStyle = TickStyle.Both;
            _slide.NumberOfMediumDivisions = 4;
            _slide.TickTextStyle = TickStyle.TopLeft;
            _slide.TickTextIndent = 7;
            _slide.TextBoxStyle = TickStyle.BottomRight;
            _slide.TextBoxDecimals = 2;

            // Resizing to a tall area before switching gives the vertical layout room.
            _slide.Size = new Size(120, 300);
            _slide.Orientation = Orientation.Vertical;

            Assert.IsType<VerticalTrack>(_slide.Track);
            Assert.IsType<VerticalTick>(_slide.Tick);
            Assert.IsType<VerticalTickText>(_slide.TickText);
            Assert.IsType<VerticalValueTextBox>(_slide.ValueTextBox);
            Assert.Equal(7, _slide.Value);
            Assert.Equal(Direction.Reverse, _slide.Direction);
            Assert.Equal(Color.Red, _slide.TrackerColor);
            Assert.Equal(8, _slide.TrackerSize.Height);
            Assert.Equal(ColorStyle.Gradient, _slide.FillStyle);
            Assert.Equal(6, _slide.LineWidth);
            Assert.Equal(TickStyle.Both, _slide.TickStyle);
            Assert.Equal(4, _slide.NumberOfMediumDivisions);
            Assert.Equal(TickStyle.TopLeft, _slide.TickTextStyle);
            Assert.Equal(7, _slide.TickTextIndent);
            Assert.Equal(TickStyle.BottomRight, _slide.TextBoxStyle);
            Assert.Equal(2, _slide.TextBoxDecimals);
            Application.DoEvents();
            Assert.True(_slide.textBox2.Visible);
            // In the vertical layout, the BottomRight box sits below the line's paint area.
            Assert.True(_slide.textBox2.Top >= _slide.Track.TrackLine.PaintArea.Bottom);

            _slide.Min = -100;
            RectangleF labels = _slide.TickText.PaintArea;
            // Vertical labels reach half a font height past each end of their area.
            Assert.True(labels.Top - _slide.Font.Height / 2f >= 0);
            Assert.True(labels.Bottom + _slide.Font.Height / 2f <= _slide.ClientSize.Height);
        }

        [Fact]
        public void ValueClampsRoundsAndRaisesValueChangedOnce()
        {
            List<double> raised = new List<double>();
            _slide.ValueChanged += (sender, value) => raised.Add(value);

            // 12 clamps to 10 and raises once; the second 12 also clamps to 10, leaves the value
            // unchanged and raises nothing.
            _slide.Value = 12;
            _slide.Value = 12;
            Assert.Equal(new[] { 10.0 }, raised);
            Assert.Equal(10, _slide.Value);

            // -3 clamps to 0, which is the second event.
            _slide.Value = -3;
            Assert.Equal(0, _slide.Value);

            _slide.ValueDecimals = 1;
            // With one decimal, 2.26 rounds to 2.3, which is the third event.
            _slide.Value = 2.26;
            Assert.Equal(2.3, _slide.Value);
            Assert.Equal(3, raised.Count);

            // Shrinking the range clamps silently, and the box follows.
            _slide.Max = 1;
            Assert.Equal(1, _slide.Value);
            Assert.Equal(3, raised.Count);
            Assert.Equal("1", _slide.textBox1.Text);
        }

        [Fact]
        public void RangeEndsNeverCross()
        {
            // Min cannot pass Max: 15 stops at the current Max of 10, and Max 4 then stops at Min
            // 10.
            _slide.Min = 15;
            Assert.Equal(10, _slide.Min);
            _slide.Max = 4;
            Assert.Equal(10, _slide.Max);
            _slide.Min = 2;
            _slide.Max = 12;
            _slide.NumberOfDivisions = 4;
            // From 2 to 12 in 4 divisions the step is 2.5, giving 2, 4.5, 7, 9.5, 12; with one
            // division the list holds just 2.
            Assert.Equal(new[] { 2, 4.5, 7, 9.5, 12 }, _slide.ValueComponent.Values);
            _slide.NumberOfDivisions = 1;
            Assert.Equal(new[] { 2.0 }, _slide.ValueComponent.Values);
        }

        [Theory]
        [InlineData(Orientation.Horizontal, Direction.Normal)]
        [InlineData(Orientation.Horizontal, Direction.Reverse)]
        [InlineData(Orientation.Vertical, Direction.Normal)]
        [InlineData(Orientation.Vertical, Direction.Reverse)]
        public void PressAndDragOnTheTrackSetTheValue(Orientation orientation, Direction direction)
        {
            _slide.Size = orientation == Orientation.Horizontal ? new Size(300, 80) : new Size(120, 280);
            _slide.Orientation = orientation;
            _slide.Direction = direction;
            RectangleF track = _slide.Track.PaintArea;
            bool horizontal = orientation == Orientation.Horizontal;
            // Maps a fraction of the travel to a point on the track's centre line, measured from
            // the left when horizontal or up from the bottom when vertical, and mirrored for
            // Reverse. For example, 0.3 on a horizontal Normal track is track.X + 0.3 × Width,
            // which should give value 3.
            Func<double, PointF> at = ratio =>
            {
                if (direction == Direction.Reverse)
                    ratio = 1 - ratio;
                return horizontal
                    ? new PointF(track.X + (float)(track.Width * ratio), track.Y + track.Height / 2)
                    : new PointF(track.X + track.Width / 2, track.Bottom - (float)(track.Height * ratio));
            };

            Mouse("OnMouseDown", at(0.3));
            Assert.Equal(3, _slide.Value, 0);
            Mouse("OnMouseMove", at(0.8));
            Assert.Equal(8, _slide.Value, 0);
            // A ratio of 1.5 lies past the end of the track, and the value clamps to Max.
            Mouse("OnMouseMove", at(1.5));
            Assert.Equal(10, _slide.Value);
            Mouse("OnMouseUp", at(1.5));
            // After the button is released, moves no longer change the value.
            Mouse("OnMouseMove", at(0.5));
            Assert.Equal(10, _slide.Value);

            // The tracker is drawn where the value is.
            RectangleF tracker = _slide.Track.Tracker.PaintArea;
            // RectangleF.Contains excludes the right and bottom edges, so the point at 0.99 is
            // accepted as well as the point at the exact end.
            Assert.True(tracker.Contains(at(1.0)) || tracker.Contains(at(0.99)));
        }

        [Fact]
        public void PressOutsideTheTrackOrOnAHiddenTrackerDoesNothing()
        {
            _slide.Value = 5;
            RectangleF tracker = _slide.Track.Tracker.PaintArea;
            // A point one pixel inside the tracker's top edge, which the test treats as lying on
            // the tracker but off the line.
            PointF onTrackerOnly = new PointF(tracker.X + tracker.Width / 2, tracker.Top + 1);

            // With TrackerStyle.None, a press on the tracker's spot starts no drag.
            _slide.TrackerStyle = TrackerStyle.None;
            Mouse("OnMouseDown", onTrackerOnly);
            Mouse("OnMouseMove", new PointF(tracker.Right + 60, tracker.Top + 1));
            Assert.Equal(5, _slide.Value);

            _slide.TrackerStyle = TrackerStyle.Hide;
            // With TrackerStyle.Hide, entering the control first makes the same press grab the
            // tracker, so the drag 60 pixels right raises the value.
            Call(_slide, "OnMouseEnter", EventArgs.Empty);
            Mouse("OnMouseDown", onTrackerOnly);
            Mouse("OnMouseMove", new PointF(tracker.Right + 60, tracker.Top + 1));
            Assert.True(_slide.Value > 5);
        }

        [Fact]
        public void KeysStepTheValue()
        {
            // A press at the bottom-left corner, inside the control, must give the slide focus.
            Mouse("OnMouseDown", new PointF(1, _slide.Height - 1));
            Assert.True(_slide.Focused);
            // A press on the track takes the focus back from a value box that had it.
            _slide.TextBoxStyle = TickStyle.Both;
            Application.DoEvents();
            _slide.textBox1.Focus();
            Assert.True(_slide.textBox1.Focused);
            RectangleF track = _slide.Track.PaintArea;
            // This press on the left end of the track also sets the value to Min 0, which is where
            // the key sequence below starts.
            Mouse("OnMouseDown", new PointF(track.X, track.Y + track.Height / 2));
            Mouse("OnMouseUp", PointF.Empty);
            Assert.True(_slide.Focused);
            _slide.SmallChange = 0.5;
            _slide.LargeChange = 3;
            // IsInputKey must return true for the arrow keys, so they reach OnKeyDown instead of
            // moving focus.
            Assert.True((bool)Call(_slide, "IsInputKey", Keys.Left));

            // Starting from 0: Right and Up add 0.5, Left and Down subtract 0.5, PageUp and
            // PageDown step by 3, End goes to Max 10 and Home goes to Min 0.
            double[] expected = { 0.5, 1, 0.5, 0, 3, 0, 10, 0 };
            Keys[] keys = { Keys.Right, Keys.Up, Keys.Left, Keys.Down, Keys.PageUp, Keys.PageDown, Keys.End, Keys.Home };
            for (int i = 0; i < keys.Length; i++)
            {
                Call(_slide, "OnKeyDown", new KeyEventArgs(keys[i]));
                Assert.Equal(expected[i], _slide.Value);
            }
        }

        [Fact]
        public void TypingANumberInAValueBoxSetsTheValue()
        {
            _slide.TextBoxStyle = TickStyle.Both;
            _slide.textBox2.Text = "4.25";
            // Enter in the second box commits its text, and the first box mirrors the new value.
            Call(_slide.textBox2, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal(4.25, _slide.Value);
            Assert.Equal("4.25", _slide.textBox1.Text);

            _slide.textBox1.Text = "abc";
            // Text that does not parse is ignored when focus leaves the box: the value stays and
            // the box keeps the typed text.
            Call(_slide.textBox1, "OnLeave", EventArgs.Empty);
            Assert.Equal(4.25, _slide.Value);
            Assert.Equal("abc", _slide.textBox1.Text);

            _slide.textBox1.Text = "99";
            Call(_slide.textBox1, "OnLeave", EventArgs.Empty);
            // A typed number beyond Max is clamped to 10.
            Assert.Equal(10, _slide.Value);
        }

        [Fact]
        public void EveryAppearanceSettingPaints()
        {
            _slide.Value = 4;
            foreach (Orientation orientation in new[] { Orientation.Horizontal, Orientation.Vertical })
            {
                _slide.Orientation = orientation;
                foreach (ColorStyle style in Enum.GetValues(typeof(ColorStyle)))
                foreach (TickStyle tickStyle in Enum.GetValues(typeof(TickStyle)))
                foreach (bool shadow in new[] { true, false })
                {
                    _slide.TrackerColorStyle = style;
                    _slide.FillStyle = style;
                    _slide.TickStyle = tickStyle;
                    _slide.TickTextStyle = tickStyle;
                    _slide.TextBoxStyle = tickStyle;
                    _slide.PaintShadow = shadow;
                    _slide.NumberOfMediumDivisions = 2;
                    _slide.NumberOfSmallDivisions = 5;
                    Render().Dispose();
                }
            }
        }

        [Fact]
        public void TickLengthsStayOrdered()
        {
            _slide.TickWidth = 2;
            // A main tick width of 2 is raised to 3.
            Assert.Equal(3, _slide.TickWidth);
            _slide.TickWidth = 10;
            _slide.TickMediumWidth = 12;
            // A medium width is capped at one less than the main width, so 12 becomes 9; a medium
            // width of 0 becomes 2.
            Assert.Equal(9, _slide.TickMediumWidth);
            _slide.TickMediumWidth = 0;
            Assert.Equal(2, _slide.TickMediumWidth);
            _slide.TickSmallWidth = 5;
            // A small width is capped at one less than the medium width of 2, so 5 becomes 1, and
            // it never goes below 0.
            Assert.Equal(1, _slide.TickSmallWidth);
            _slide.TickSmallWidth = -1;
            Assert.Equal(0, _slide.TickSmallWidth);

            _slide.NumberOfMediumDivisions = 1;
            // One medium division is raised to 2, and setting medium divisions to 0 also resets
            // small divisions to 0.
            Assert.Equal(2, _slide.NumberOfMediumDivisions);
            _slide.NumberOfSmallDivisions = 3;
            _slide.NumberOfMediumDivisions = 0;
            Assert.Equal(0, _slide.NumberOfSmallDivisions);
        }
    }
}
