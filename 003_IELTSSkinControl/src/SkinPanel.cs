/*
 * Panel that leaves its background unpainted and hands all drawing to subclasses. Each paint
 * stores the event's Graphics in the graphics field, switches it to high-quality antialiased
 * rendering and calls the virtual OnDraw. The protected DrawText overloads draw through that
 * stored Graphics and fill in Microsoft Sans Serif, 8.25 points and black where not given. They
 * all end in the static DrawText, which other code can call with its own Graphics.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace IELTS.SkinControl
{
    /// <summary>
    /// 皮肤Panel
    /// </summary>
    public class SkinPanel : Panel
    {
        /// <summary>
        /// 画布
        /// </summary>
        protected Graphics graphics;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds one extended window style bit to every handle created for the panel.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public SkinPanel()
        {
        }

        /// <summary>
        /// 重绘背景
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // 不绘制底，防止闪动
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The stored Graphics belongs to this paint event and is usable only while it runs, so
            // the protected DrawText overloads belong in OnDraw. Before the first paint the field
            // is null.
            this.graphics = e.Graphics;

            this.graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            this.graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            this.graphics.SmoothingMode = SmoothingMode.HighQuality;
            // Since no background is painted, OnDraw must cover every pixel it needs; areas it
            // leaves untouched are not cleared.
            OnDraw();
        }

        protected virtual void OnDraw()
        {
        }

        #region 文字

        /// <summary>
        /// 在面板上绘制文字（采用默认字体：Microsoft Sans Serif, 8.25pt, 黑色）
        /// </summary>
        protected void DrawText(string text, Point position)
        {
            DrawText(this.graphics, text, "Microsoft Sans Serif", 8.25f, FontStyle.Regular, Brushes.Black, position);
        }

        /// <summary>
        /// 在面板上绘制文字（采用指定的字体颜色）
        /// </summary>
        protected void DrawText(string text, Brush color, Point position)
        {
            DrawText(this.graphics, text, "Microsoft Sans Serif", 8.25f, FontStyle.Regular, color, position);
        }

        /// <summary>
        /// 在面板上绘制文字（采用指定的字体样式）
        /// </summary>
        protected void DrawText(string text, FontStyle style, Point position)
        {
            DrawText(this.graphics, text, "Microsoft Sans Serif", 8.25f, style, Brushes.Black, position);
        }


        /// <summary>
        /// 在面板上绘制文字（采用指定的字体样式、颜色）
        /// </summary>
        protected void DrawText(string text, FontStyle style, Brush color, Point position)
        {
            DrawText(this.graphics, text, "Microsoft Sans Serif", 8.25f, style, color, position);
        }

        /// <summary>
        /// 在面板上绘制文字（采用指定的字体样式、颜色、字号）
        /// </summary>
        protected void DrawText(string text, float fontSize, FontStyle style, Brush color, Point position)
        {
            DrawText(this.graphics, text, "Microsoft Sans Serif", fontSize, style, color, position);
        }

        /// <summary>
        /// 在面板上绘制文字（采用指定的字体样式、颜色、字号、字体）
        /// </summary>
        protected void DrawText(string text, string fontFamily, float fontSize, FontStyle style, Brush color, Point position)
        {
            DrawText(this.graphics, text, fontFamily, fontSize, style, color, position);
        }

        /// <summary>
        /// 在面板上绘制文字（采用指定的字体样式、颜色、字号、字体）
        /// </summary>
        public static void DrawText(Graphics graphics, string text, string fontFamily, float fontSize, FontStyle style, Brush color, Point position)
        {
            // A new Font is made on each call and disposed at the end.
            Font font = new Font(fontFamily, fontSize, style);
            SizeF sizef = graphics.MeasureString(text, font);
            // The measured size is rounded up so the layout rectangle is never smaller than the
            // text: 10.2 by 13.6 becomes 11 by 14.
            int w = (int)Math.Ceiling(sizef.Width);
            int h = (int)Math.Ceiling(sizef.Height);
            Size size = new Size(w, h);
            Rectangle rectangle = new Rectangle(position, size);
            graphics.DrawString(text,
                font,
                color,
                rectangle
                );
            font.Dispose();
        }

        #endregion
    }
}
