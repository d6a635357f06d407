namespace IELTS.UI.Writing
{
    partial class ucWriting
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
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtAnswer = new IELTS.UI.Common.ucTextView();
            this.lbWords = new System.Windows.Forms.Label();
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
            this.lbSection.Size = new System.Drawing.Size(88, 30);
            this.lbSection.TabIndex = 0;
            this.lbSection.Text = "TASK 1";
            // 
            // pnlLeft
            // 
            this.pnlLeft.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlLeft.AutoScroll = true;
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Location = new System.Drawing.Point(30, 80);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(711, 570);
            this.pnlLeft.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BackColor = System.Drawing.Color.FromArgb(204, 196, 175);
            this.panel2.Location = new System.Drawing.Point(742, 56);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 593);
            this.panel2.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel3.Controls.Add(this.txtAnswer);
            this.panel3.Controls.Add(this.lbWords);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Location = new System.Drawing.Point(747, 56);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(506, 543);
            this.panel3.TabIndex = 3;
            // 
            // txtAnswer
            // 
            this.txtAnswer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtAnswer.BorderColor = System.Drawing.Color.FromArgb(204, 196, 175);
            this.txtAnswer.BorderWidth = 1;
            this.txtAnswer.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAnswer.ForeColor = System.Drawing.Color.FromArgb(53, 50, 44);
            this.txtAnswer.Location = new System.Drawing.Point(14, 60);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new System.Drawing.Size(485, 480);
            this.txtAnswer.TabIndex = 2;
            this.txtAnswer.TextChanged += new System.EventHandler(this.txtAnswer_TextChanged);
            // 
            // lbWords
            // 
            this.lbWords.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lbWords.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbWords.ForeColor = System.Drawing.Color.FromArgb(53, 50, 44);
            this.lbWords.Location = new System.Drawing.Point(319, 30);
            this.lbWords.Name = "lbWords";
            this.lbWords.Size = new System.Drawing.Size(180, 24);
            this.lbWords.TabIndex = 1;
            this.lbWords.Text = "Words: 0";
            this.lbWords.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.btnNext.TabIndex = 4;
            this.btnNext.TabStop = false;
            this.btnNext.Text = "Next";
            this.btnNext.Tip = "";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // ucWriting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.lbSection);
            this.Name = "ucWriting";
            this.Size = new System.Drawing.Size(1280, 680);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbSection;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private IELTS.UI.Common.ucTextView txtAnswer;
        private System.Windows.Forms.Label lbWords;
        private System.Windows.Forms.Label label1;
        private IELTS.SkinControl.SkinButton btnNext;
    }
}
