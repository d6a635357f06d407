namespace IELTS.UI.Listening
{
    partial class ucTryHeadset
    {
        private System.ComponentModel.IContainer components = null;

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
            this.pnlBar = new System.Windows.Forms.Panel();
            this.btnTryTest = new IELTS.SkinControl.SkinButton();
            this.PlayerBar = new IELTS.SkinControl.SkinBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnContinue = new IELTS.SkinControl.SkinButton();
            this.pnlBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBar
            // 
            this.pnlBar.Controls.Add(this.btnTryTest);
            this.pnlBar.Controls.Add(this.PlayerBar);
            this.pnlBar.Controls.Add(this.pictureBox1);
            this.pnlBar.Controls.Add(this.pictureBox3);
            this.pnlBar.Location = new System.Drawing.Point(348, 74);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(486, 530);
            this.pnlBar.TabIndex = 3;
            // 
            // btnTryTest
            // 
            this.btnTryTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTryTest.BackColor = System.Drawing.Color.Empty;
            this.btnTryTest.DisableImage = Resource.BtnDisable;
            this.btnTryTest.DownImage = Resource.BtnHig;
            this.btnTryTest.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnTryTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnTryTest.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(245)))), ((int)(((byte)(222)))));
            this.btnTryTest.HightImage = Resource.BtnHig;
            this.btnTryTest.Image = null;
            this.btnTryTest.Location = new System.Drawing.Point(82, 453);
            this.btnTryTest.Name = "btnTryTest";
            this.btnTryTest.NormalImage = Resource.BtnNormal;
            this.btnTryTest.Size = new System.Drawing.Size(106, 45);
            this.btnTryTest.TabIndex = 9;
            this.btnTryTest.Text = "Play";
            this.btnTryTest.Tip = "";
            this.btnTryTest.Click += new System.EventHandler(this.btnTryTest_Click);
            // 
            // PlayerBar
            // 
            this.PlayerBar.BackColor = System.Drawing.Color.Transparent;
            this.PlayerBar.BackImage = Resource.SoundBack;
            this.PlayerBar.BeforImage = Resource.SoundBefor;
            this.PlayerBar.ButtonImage = Resource.SoundButton;
            this.PlayerBar.DefaultValue = 0;
            this.PlayerBar.IsDrag = false;
            this.PlayerBar.Location = new System.Drawing.Point(201, 465);
            this.PlayerBar.MaxValue = 0;
            this.PlayerBar.MinValue = 0;
            this.PlayerBar.Name = "PlayerBar";
            this.PlayerBar.Size = new System.Drawing.Size(266, 25);
            this.PlayerBar.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.TryListeningBack;
            this.pictureBox1.Location = new System.Drawing.Point(90, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(342, 402);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = Resource.Headset;
            this.pictureBox3.Location = new System.Drawing.Point(20, 458);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(40, 34);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 1;
            this.pictureBox3.TabStop = false;
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinue.BackColor = System.Drawing.Color.Empty;
            this.btnContinue.DisableImage = Resource.BtnDisable;
            this.btnContinue.DownImage = Resource.BtnHig;
            this.btnContinue.Enabled = false;
            this.btnContinue.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnContinue.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(245)))), ((int)(((byte)(222)))));
            this.btnContinue.HightImage = Resource.BtnHig;
            this.btnContinue.Image = null;
            this.btnContinue.Location = new System.Drawing.Point(1097, 591);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.NormalImage = Resource.BtnNormal;
            this.btnContinue.Size = new System.Drawing.Size(106, 45);
            this.btnContinue.TabIndex = 8;
            this.btnContinue.Text = "Continue";
            this.btnContinue.Tip = "";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // ucTryHeadset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.pnlBar);
            this.Name = "ucTryHeadset";
            this.Size = new System.Drawing.Size(1280, 680);
            this.pnlBar.ResumeLayout(false);
            this.pnlBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlBar;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private IELTS.SkinControl.SkinBar PlayerBar;
        private IELTS.SkinControl.SkinButton btnContinue;
        private IELTS.SkinControl.SkinButton btnTryTest;
    }
}
