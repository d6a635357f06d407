namespace IELTS.UI.Books
{
    partial class ucBooks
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucBooks));
            this.btnNext = new IELTS.SkinControl.SkinButton();
            this.btnPer = new IELTS.SkinControl.SkinButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNext.DisableColor = System.Drawing.SystemColors.ControlDark;
            this.btnNext.DisableImage = null;
            this.btnNext.DownImage = global::IELTS.UI.Resource.next_normal;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnNext.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(245)))), ((int)(((byte)(222)))));
            this.btnNext.HightImage = global::IELTS.UI.Resource.next_highlight;
            this.btnNext.Image = null;
            this.btnNext.Location = new System.Drawing.Point(1204, 295);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnNext.NormalImage = global::IELTS.UI.Resource.next_normal;
            this.btnNext.Size = new System.Drawing.Size(29, 76);
            this.btnNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnNext.TabIndex = 2;
            this.btnNext.TabStop = false;
            this.btnNext.Tip = "下一页";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPer
            // 
            this.btnPer.BackColor = System.Drawing.Color.Transparent;
            this.btnPer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPer.DisableColor = System.Drawing.SystemColors.ControlDark;
            this.btnPer.DisableImage = null;
            this.btnPer.DownImage = global::IELTS.UI.Resource.pre_normal;
            this.btnPer.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnPer.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(245)))), ((int)(((byte)(222)))));
            this.btnPer.HightImage = global::IELTS.UI.Resource.pre_highlight;
            this.btnPer.Image = null;
            this.btnPer.Location = new System.Drawing.Point(35, 295);
            this.btnPer.Name = "btnPer";
            this.btnPer.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnPer.NormalImage = global::IELTS.UI.Resource.pre_normal;
            this.btnPer.Size = new System.Drawing.Size(29, 76);
            this.btnPer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnPer.TabIndex = 1;
            this.btnPer.TabStop = false;
            this.btnPer.Tip = "上一页";
            this.btnPer.Visible = false;
            this.btnPer.Click += new System.EventHandler(this.btnPer_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1180, 581);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(74, 70);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // ucBooks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPer);
            this.Name = "ucBooks";
            this.Size = new System.Drawing.Size(1280, 680);
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SkinControl.SkinButton btnPer;
        private SkinControl.SkinButton btnNext;
        private System.Windows.Forms.PictureBox pictureBox1;




    }
}
