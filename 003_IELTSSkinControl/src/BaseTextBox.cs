/*
 * Draws placeholder text over an empty text box. After the native edit control has handled a paint
 * or colour message, WndProc calls DrawBackground, which paints WaterText in WaterColor directly
 * onto the window.
 */
namespace IELTS.SkinControl
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 带水印的文本框
    /// </summary>
    public class BaseTextBox : TextBox
    {
        private string _WaterText = string.Empty;
        private Color _WaterColor = Color.FromArgb(127, 127, 127);

        [Description("水印文字"), Category("样式")]
        public string WaterText
        {
            get { return _WaterText; }
            set
            {
                _WaterText = value;
            }
        }

        [Description("水印的颜色"), Category("样式")]
        public Color WaterColor
        {
            get { return _WaterColor; }
            set { _WaterColor = value; }
        }

        private void DrawBackground()
        {
            // Graphics.FromHwnd paints straight onto the window outside any OnPaint, so the hint
            // is redrawn on each handled message rather than kept.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // The hint shows only while Text is empty, WaterText is non-empty and the box
                // lacks focus, so it vanishes on the first repaint after focusing or typing.
                if (this.Text.Length == 0 && !string.IsNullOrEmpty(this.WaterText) && !this.Focused)
                {
                    TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
                    if (this.RightToLeft == RightToLeft.Yes)
                    {
                        flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
                    }
                    // Drawn inside the box, 2 pixels in from the sides and 1 from the top and
                    // bottom, with the flags built above.
                    TextRenderer.DrawText(g, this.WaterText, this.Font, new Rectangle(2, 1, this.ClientSize.Width - 4, this.ClientSize.Height - 2), this.WaterColor, flags);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Base handling runs first so the native text and background are drawn before the hint
            // is painted over them.
            base.WndProc(ref m);
            if (m.Msg == 0x000F || m.Msg == 0x0133)//WM_PAINT 或 WM_CTLCOLOREDIT
            {
                DrawBackground();
                m.Result = IntPtr.Zero;
            }
        }
    }
}
