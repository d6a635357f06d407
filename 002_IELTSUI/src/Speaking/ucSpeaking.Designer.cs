namespace IELTS.UI.Speaking
{
    partial class ucSpeaking
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            IELTS.Audio.ZPlay.Instance.StatusChanged -= new System.EventHandler<IELTS.Audio.PlayEventArgs>(this.Instance_StatusChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.lbSplit = new System.Windows.Forms.Label();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.btnNext = new IELTS.SkinControl.SkinButton();
            this.pnlPlayer = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbSection = new System.Windows.Forms.Label();
            this.Recorder = new IELTS.UI.Common.ucRecorder();
            this.pnlContent.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlPlayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.Controls.Add(this.pnlLeft);
            this.pnlContent.Controls.Add(this.lbSplit);
            this.pnlContent.Controls.Add(this.pnlRight);
            this.pnlContent.Location = new System.Drawing.Point(30, 80);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(1220, 570);
            this.pnlContent.TabIndex = 0;
            // 
            // pnlLeft
            // 
            this.pnlLeft.AutoScroll = true;
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(715, 570);
            this.pnlLeft.TabIndex = 3;
            // 
            // lbSplit
            // 
            this.lbSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(175)))));
            this.lbSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbSplit.Location = new System.Drawing.Point(715, 0);
            this.lbSplit.Name = "lbSplit";
            this.lbSplit.Size = new System.Drawing.Size(5, 570);
            this.lbSplit.TabIndex = 2;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.btnNext);
            this.pnlRight.Controls.Add(this.pnlPlayer);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(720, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(500, 570);
            this.pnlRight.TabIndex = 0;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.Empty;
            this.btnNext.BackgroundImage = Resource.BtnNormal;
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNext.DisableImage = Resource.BtnDisable;
            this.btnNext.DownImage = Resource.BtnHig;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnNext.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(245)))), ((int)(((byte)(222)))));
            this.btnNext.HightImage = Resource.BtnHig;
            this.btnNext.Image = null;
            this.btnNext.Location = new System.Drawing.Point(391, 522);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = Resource.BtnNormal;
            this.btnNext.Size = new System.Drawing.Size(106, 45);
            this.btnNext.TabIndex = 19;
            this.btnNext.Text = "Next";
            this.btnNext.Tip = "";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pnlPlayer
            // 
            this.pnlPlayer.BackgroundImage = Resource.PlayerBorder;
            this.pnlPlayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlPlayer.Controls.Add(this.Recorder);
            this.pnlPlayer.Location = new System.Drawing.Point(48, 71);
            this.pnlPlayer.Name = "pnlPlayer";
            this.pnlPlayer.Size = new System.Drawing.Size(405, 192);
            this.pnlPlayer.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(50)))), ((int)(((byte)(44)))));
            this.label1.Location = new System.Drawing.Point(745, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 30);
            this.label1.TabIndex = 4;
            this.label1.Text = "Answer sheet";
            // 
            // lbSection
            // 
            this.lbSection.AutoSize = true;
            this.lbSection.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbSection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(50)))), ((int)(((byte)(44)))));
            this.lbSection.Location = new System.Drawing.Point(30, 30);
            this.lbSection.Name = "lbSection";
            this.lbSection.Size = new System.Drawing.Size(94, 30);
            this.lbSection.TabIndex = 5;
            this.lbSection.Text = "PART 1";
            // 
            // Recorder
            // 
            this.Recorder.BackColor = System.Drawing.Color.White;
            this.Recorder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Recorder.Location = new System.Drawing.Point(26, 8);
            this.Recorder.MaxRecordLength = 0;
            this.Recorder.Name = "Recorder";
            this.Recorder.Path = null;
            this.Recorder.Size = new System.Drawing.Size(355, 175);
            this.Recorder.TabIndex = 0;
            // 
            // ucSpeaking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbSection);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlContent);
            this.Name = "ucSpeaking";
            this.Size = new System.Drawing.Size(1280, 680);
            this.pnlContent.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlPlayer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Label lbSplit;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlPlayer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbSection;
        private IELTS.SkinControl.SkinButton btnNext;
        private IELTS.UI.Common.ucRecorder Recorder;
    }
}
