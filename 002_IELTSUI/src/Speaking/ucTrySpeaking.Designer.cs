using System.Drawing;

namespace IELTS.UI.Speaking
{
    partial class ucTrySpeaking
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBar = new System.Windows.Forms.Panel();
            this.Recorder = new IELTS.UI.Common.ucRecorder();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnContinue = new IELTS.SkinControl.SkinButton();
            this.pnlBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBar
            // 
            this.pnlBar.Controls.Add(this.Recorder);
            this.pnlBar.Controls.Add(this.pictureBox1);
            this.pnlBar.Location = new System.Drawing.Point(282, 86);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(719, 564);
            this.pnlBar.TabIndex = 4;
            // 
            // Recorder
            // 
            this.Recorder.BackColor = System.Drawing.Color.White;
            this.Recorder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Recorder.Location = new System.Drawing.Point(173, 374);
            this.Recorder.MaxRecordLength = 30000;
            this.Recorder.Name = "Recorder";
            this.Recorder.Path = null;
            this.Recorder.Size = new System.Drawing.Size(355, 176);
            this.Recorder.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IELTS.UI.Resource.TrySpeakingBack;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(714, 368);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinue.BackColor = System.Drawing.Color.Empty;
            this.btnContinue.BackgroundImage = global::IELTS.UI.Resource.BtnNormal;
            this.btnContinue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnContinue.DisableImage = global::IELTS.UI.Resource.BtnDisable;
            this.btnContinue.DownImage = global::IELTS.UI.Resource.BtnHig;
            this.btnContinue.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(63, 51, 39);
            this.btnContinue.HighColor = System.Drawing.Color.FromArgb(251, 245, 222);
            this.btnContinue.HightImage = global::IELTS.UI.Resource.BtnHig;
            this.btnContinue.Image = null;
            this.btnContinue.Location = new System.Drawing.Point(1142, 607);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.NormalImage = global::IELTS.UI.Resource.BtnNormal;
            this.btnContinue.Size = new System.Drawing.Size(113, 46);
            this.btnContinue.TabIndex = 24;
            this.btnContinue.Text = "Continue";
            this.btnContinue.Tip = "";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // ucTrySpeaking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.pnlBar);
            this.Name = "ucTrySpeaking";
            this.Size = new System.Drawing.Size(1280, 680);
            this.pnlBar.ResumeLayout(false);
            this.pnlBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlBar;
        private System.Windows.Forms.PictureBox pictureBox1;
        private IELTS.UI.Common.ucRecorder Recorder;
        private SkinControl.SkinButton btnContinue;



    }
}
