/*
 * Draws a writing report as one bitmap used as the control's background, with the question image,
 * the candidate's essay and the model essay stacked from top to bottom. CreateBack wraps both
 * texts to the current width and works out the height they need. It then resizes the control and
 * paints everything. OnSizeChanged calls it again whenever the size changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Reports
{
    /// <summary>
    /// 写作报告：题目图片、考生作文、范文
    /// </summary>
    public class WriteReportControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Image QuestionImage { get; set; }

        private string Answer { get; set; }

        private string RightAnswer { get; set; }

        public WriteReportControl(Image questionImage, string answer, string rightAnswer)
        {
            this.QuestionImage = questionImage;
            this.Answer = answer;
            this.RightAnswer = rightAnswer;
            this.DoubleBuffered = true;
            // Values are stored before InitializeComponent because its Size assignment raises
            // OnSizeChanged, which calls CreateBack with them.
            InitializeComponent();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // CreateBack会改变高度，再次进入时高度相同就停止
            if (this.Width > 0 && this.Height > 0)
            {
                this.BackgroundImage = this.CreateBack();
            }
        }

        /// <summary>
        /// 创建回顾界面内容，高度随作文和范文的行数变化
        /// </summary>
        public Image CreateBack()
        {
            // Both texts wrap at Width-200 pixels, the same width as the scaled question image.
            List<string> answerLines = Helper.StringToLines(this.Answer, this.Font, Helper.LineBreak, this.Width - 200);
            List<string> keyLines = Helper.StringToLines(this.RightAnswer, this.Font, Helper.LineBreak, this.Width - 200);
            // 题目图片缩放到Width-200宽，从y=100开始
            int imgh = (this.Width - 200) * this.QuestionImage.Height / this.QuestionImage.Width;
            // Worked example: Width 700 and a 1000x600 image give imgh = 500*600/1000 = 300, so
            // the essay starts at y=600; with 10 essay lines, keysY = 600+300+50 = 950.
            int answerY = imgh + 300;
            int keysY = answerY + answerLines.Count * 30 + 50;
            // Continuing the example, 8 model-answer lines give a height of 950+100+240+50 = 1340,
            // since each text line takes 30 pixels.
            this.Height = keysY + 100 + keyLines.Count * 30 + 50;
            Bitmap bmpCanvas = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(bmpCanvas))
            {
                g.Clear(Color.White);
                g.DrawImage(Resource.Question, 10, 10, 141, 46);
                g.DrawImage(this.QuestionImage, new Rectangle(100, 100, this.Width - 200, imgh), new Rectangle(0, 0, this.QuestionImage.Width, this.QuestionImage.Height), GraphicsUnit.Pixel);
                using (Pen pen = new Pen(Color.FromArgb(204, 196, 175), 5))
                {
                    // One divider sits 100 pixels below the image, and the other at keysY, above
                    // the model-answer heading.
                    g.DrawLine(pen, new Point(0, imgh + 200), new Point(this.Width, imgh + 200));
                    g.DrawLine(pen, new Point(0, keysY), new Point(this.Width, keysY));
                }
                g.DrawImage(Resource.YouAnswer, 10, imgh + 220, 141, 46);
                g.DrawImage(Resource.AnswerKeys, 10, keysY + 20, 141, 46);
                using (Brush brush = new SolidBrush(this.ForeColor))
                {
                    for (int i = 0; i < answerLines.Count; i++)
                    {
                        g.DrawString(answerLines[i], this.Font, brush, new PointF(100, answerY + i * 30));
                    }
                    for (int i = 0; i < keyLines.Count; i++)
                    {
                        g.DrawString(keyLines[i], this.Font, brush, new PointF(100, keysY + 100 + i * 30));
                    }
                }
            }
            return bmpCanvas;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WriteReportControl";
            this.Size = new System.Drawing.Size(475, 652);
            this.ResumeLayout(false);
        }
    }
}
