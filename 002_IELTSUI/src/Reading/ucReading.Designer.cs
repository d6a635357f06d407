namespace IELTS.UI.Reading
{
    partial class ucReading
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbSection = new System.Windows.Forms.Label();
            this.lbQuestion = new System.Windows.Forms.Label();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlAnswers = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNext = new IELTS.SkinControl.SkinButton();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSection
            // 
            this.lbSection.AutoSize = true;
            this.lbSection.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbSection.ForeColor = System.Drawing.Color.FromArgb(53, 50, 44);
            this.lbSection.Location = new System.Drawing.Point(25, 30);
            this.lbSection.Name = "lbSection";
            this.lbSection.Size = new System.Drawing.Size(133, 30);
            this.lbSection.TabIndex = 0;
            this.lbSection.Text = "SECTION 1";
            // 
            // lbQuestion
            // 
            this.lbQuestion.AutoSize = true;
            this.lbQuestion.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbQuestion.ForeColor = System.Drawing.Color.FromArgb(53, 50, 44);
            this.lbQuestion.Location = new System.Drawing.Point(206, 30);
            this.lbQuestion.Name = "lbQuestion";
            this.lbQuestion.Size = new System.Drawing.Size(121, 27);
            this.lbQuestion.TabIndex = 1;
            this.lbQuestion.Text = "Question 1";
            // 
            // pnlLeft
            // 
            this.pnlLeft.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlLeft.AutoScroll = true;
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Location = new System.Drawing.Point(30, 80);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(711, 570);
            this.pnlLeft.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BackColor = System.Drawing.Color.FromArgb(204, 196, 175);
            this.panel2.Location = new System.Drawing.Point(742, 56);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 593);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel3.Controls.Add(this.pnlAnswers);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Location = new System.Drawing.Point(747, 56);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(506, 543);
            this.panel3.TabIndex = 4;
            // 
            // pnlAnswers
            // 
            this.pnlAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlAnswers.AutoScroll = true;
            this.pnlAnswers.Location = new System.Drawing.Point(7, 60);
            this.pnlAnswers.Name = "pnlAnswers";
            this.pnlAnswers.Size = new System.Drawing.Size(492, 480);
            this.pnlAnswers.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(53, 50, 44);
            this.label1.Location = new System.Drawing.Point(14, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Answer Sheet";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.Color.Empty;
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNext.DisableColor = System.Drawing.SystemColors.ControlDark;
            this.btnNext.DisableImage = Resource.BtnDisable;
            this.btnNext.DownImage = Resource.BtnHig;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(63, 51, 39);
            this.btnNext.HighColor = System.Drawing.Color.FromArgb(251, 245, 222);
            this.btnNext.HightImage = Resource.BtnHig;
            this.btnNext.Image = null;
            this.btnNext.Location = new System.Drawing.Point(1147, 605);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalColor = System.Drawing.Color.FromArgb(63, 51, 39);
            this.btnNext.NormalImage = Resource.BtnNormal;
            this.btnNext.Size = new System.Drawing.Size(106, 45);
            this.btnNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnNext.TabIndex = 5;
            this.btnNext.TabStop = false;
            this.btnNext.Text = "Next";
            this.btnNext.Tip = "";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // ucReading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.lbQuestion);
            this.Controls.Add(this.lbSection);
            this.Name = "ucReading";
            this.Size = new System.Drawing.Size(1280, 680);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbSection;
        private System.Windows.Forms.Label lbQuestion;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlAnswers;
        private System.Windows.Forms.Label label1;
        private IELTS.SkinControl.SkinButton btnNext;
    }
}
