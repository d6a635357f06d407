/*
 * Checks three skinned controls on their own, without the main window. The text-box check shows a
 * real form and counts grey pixels copied from the screen, so it needs a visible desktop. The tab
 * and panel checks read a property and render the panel off screen. The bar tests feed a SkinBar
 * subclass mouse input through its protected handlers and record each Scroll value it raises.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IELTS.SkinControl;
using Xunit;

namespace IELTS.Tests
{
    public class SkinControlTests
    {
        /// <summary>
        /// Opens SkinBar's protected mouse handlers to the tests, taking a press or drag at a
        /// chosen x; y is fixed at 5, inside the 10-pixel-high bars used here.
        /// </summary>
        private class MouseBar : SkinBar
        {
            public void Press(MouseButtons button, int x)
            {
                this.OnMouseDown(new MouseEventArgs(button, 1, x, 5, 0));
            }

            public void Drag(MouseButtons button, int x)
            {
                this.OnMouseMove(new MouseEventArgs(button, 0, x, 5, 0));
            }
        }

        private class TextPanel : SkinPanel
        {
            /// <summary>
            /// Draws white text, so a render of the panel has opaque pixels only if OnDraw ran.
            /// </summary>
            protected override void OnDraw()
            {
                this.DrawText("SkinPanel", Brushes.White, new Point(0, 0));
            }
        }

        /// <summary>
        /// How many pixels of the colour the control shows on screen.
        /// </summary>
        private static int OnScreen(Control control, Color color)
        {
            // CopyFromScreen reads whatever the desktop shows at the control's place, so a window
            // covering it changes the count.
            using (Bitmap shot = new Bitmap(control.Width, control.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                }
                // Visits every pixel index once, turning i into column i % width and row i /
                // width, and compares full ARGB values.
                return Enumerable.Range(0, shot.Width * shot.Height).Count(i => shot.GetPixel(i % shot.Width, i / shot.Width).ToArgb() == color.ToArgb());
            }
        }

        [Fact]
        public void TextBoxHintShowsWhileEmptyTabsStayLeftAndPanelDrawsInOnDraw()
        {
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50) })
            using (SkinTabSlider tabs = new SkinTabSlider { Alignment = TabAlignment.Right })
            using (TextPanel panel = new TextPanel { Size = new Size(60, 16) })
            using (Bitmap drawn = new Bitmap(60, 16))
            {
                SkinTextBox text = new SkinTextBox();
                form.Controls.Add(text);
                form.Show();
                Ui.Pump(300);
                // Grey 127,127,127 is taken as the hint colour: none before WaterText is set, more
                // than ten pixels once it is, and none again after the inner control gets text.
                Assert.Equal(0, OnScreen(text.Controls[0], Color.FromArgb(127, 127, 127)));
                text.WaterText = "请输入用户名";
                Ui.Pump(300);
                Assert.True(OnScreen(text.Controls[0], Color.FromArgb(127, 127, 127)) > 10);
                text.Controls[0].Text = "abc";
                Ui.Pump(300);
                Assert.Equal(0, OnScreen(text.Controls[0], Color.FromArgb(127, 127, 127)));

                // The cast reads Alignment through TabControl, which must give Left although Right
                // was assigned.
                Assert.Equal(TabAlignment.Left, ((TabControl)tabs).Alignment);
                panel.DrawToBitmap(drawn, new Rectangle(0, 0, 60, 16));
                // A new Bitmap starts fully transparent, so any pixel with non-zero alpha was
                // painted by the panel.
                Assert.Contains(Enumerable.Range(0, 60 * 16), i => drawn.GetPixel(i % 60, i / 60).A > 0);
            }
        }

        [Fact]
        public void SkinBarClickAndDragSetTheValueWithinItsRange()
        {
            MouseBar bar = new MouseBar { Width = 200, Height = 10, MinValue = 0, MaxValue = 100, IsDrag = true };
            List<int> values = new List<int>();
            bar.Scroll += (s, e) => values.Add(e.Value);
            bar.Press(MouseButtons.Left, 50);
            bar.Drag(MouseButtons.Left, 150);
            bar.Drag(MouseButtons.Left, 400);
            bar.Drag(MouseButtons.None, 20);
            // Width 200 over 0..100: x=50 gives 25, x=150 gives 75, x=400 is held at 100, and a
            // move with no button raises nothing.
            Assert.Equal(new[] { 25, 75, 100 }, values);
        }

        [Fact]
        public void SkinBarWithoutIsDragIgnoresTheMouse()
        {
            MouseBar bar = new MouseBar { Width = 200, Height = 10, MinValue = 0, MaxValue = 100 };
            bool raised = false;
            bar.Scroll += (s, e) => raised = true;
            bar.Press(MouseButtons.Left, 50);
            Assert.False(raised);
        }
    }
}
