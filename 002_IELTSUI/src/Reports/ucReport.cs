/*
 * Draws listening or reading results as a four-column table baked into the background image.
 * BindData stores the answer list, sets the height to fit one row per answer and paints.
 * OnSizeChanged repaints once answers exist, so width changes keep the columns evenly spread.
 * DrawControl reads each answer's question, given answer, accepted answers and right flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IELTS.DataAccess.Domain;

namespace IELTS.UI.Reports
{
    /// <summary>
    /// 听力、阅读报告：每题一行，题号、考生答案、正确答案、对错
    /// </summary>
    public class ucReport : UserControl
    {
        /// <summary>
        /// 表头高度
        /// </summary>
        private const int HeaderHeight = 50;

        /// <summary>
        /// 行高
        /// </summary>
        private const int RowHeight = 45;

        /// <summary>
        /// Null until BindData runs; OnSizeChanged skips painting while it is null, as during
        /// InitializeComponent's Size assignment.
        /// </summary>
        private List<UserAnswer> Answers { get; set; }

        public ucReport()
        {
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        /// <summary>
        /// 绑定答题记录，高度随行数变化
        /// </summary>
        public void BindData(List<UserAnswer> answers)
        {
            this.Answers = answers;
            // The height is the header, plus the rows, plus a 10-pixel margin: 20 answers give
            // 50+20*45+10 = 960, and an empty list leaves a height of 60.
            this.Height = HeaderHeight + answers.Count * RowHeight + 10;
            this.BackgroundImage = this.DrawControl();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.Answers != null && this.Width > 0 && this.Height > 0)
            {
                this.BackgroundImage = this.DrawControl();
            }
        }

        /// <summary>
        /// 把表格画成背景图，四列等宽
        /// </summary>
        private Bitmap DrawControl()
        {
            Bitmap image = new Bitmap(this.Width, this.Height);
            // Column width is a quarter of the control width; for example, 870 gives 217, leaving
            // 2 pixels unused at the right.
            int w = this.Width / 4;
            Font fontTitle = new Font("微软雅黑", 16, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Font fontContent = new Font("微软雅黑", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Image imgRight = Resource.IsCheck;
            Image imgWrong = Resource.NoCheck;
            using (StringFormat sf = new StringFormat())
            using (Graphics g = Graphics.FromImage(image))
            using (Brush backBrush = new SolidBrush(ColorTranslator.FromHtml("#e5e3de")))
            using (Brush foreBrush = new SolidBrush(Color.FromArgb(87, 76, 54)))
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // Text that does not fit its cell is trimmed with an ellipsis.
                sf.Trimming = StringTrimming.EllipsisCharacter;
                g.Clear(Color.White);
                g.FillRectangle(backBrush, 0, 0, this.Width, HeaderHeight);
                // The titles use the same w-wide columns as the rows below, so the header and the
                // data line up.
                string[] titles = { "Question", "Your Answer", "Answer Keys", "Result" };
                for (int i = 0; i < titles.Length; i++)
                {
                    g.DrawString(titles[i], fontTitle, foreBrush, new RectangleF(i * w, 0, w, HeaderHeight), sf);
                }
                for (int i = 0; i < this.Answers.Count; i++)
                {
                    UserAnswer answer = this.Answers[i];
                    // Row i starts at y = 50 + i*45, directly under the header.
                    int y = HeaderHeight + i * RowHeight;
                    // 奇数行用表头颜色做条纹
                    if (i % 2 == 1)
                    {
                        g.FillRectangle(backBrush, 0, y, this.Width, RowHeight);
                    }
                    g.DrawString(answer.Question, fontContent, foreBrush, new RectangleF(0, y, w, RowHeight), sf);
                    g.DrawString(answer.Answer, fontContent, foreBrush, new RectangleF(w, y, w, RowHeight), sf);
                    // 多个可接受答案用"|"分隔
                    g.DrawString(answer.RightAnswer.Replace("|", " / "), fontContent, foreBrush, new RectangleF(2 * w, y, w, RowHeight), sf);
                    // The tick or cross image is centred in the fourth column at its own size.
                    Image img = answer.Right ? imgRight : imgWrong;
                    g.DrawImage(img, 3 * w + (w - img.Width) / 2, y + (RowHeight - img.Height) / 2, img.Width, img.Height);
                }
            }
            return image;
        }

        #region 销毁
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ucReport";
            this.Size = new System.Drawing.Size(870, 500);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
