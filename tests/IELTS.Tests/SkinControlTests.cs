using System.Collections.Generic;
using System.Windows.Forms;
using IELTS.SkinControl;
using Xunit;

namespace IELTS.Tests
{
    public class SkinControlTests
    {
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
