namespace IELTS.UI.Common
{
    partial class ucRecorder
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
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.RecordBar = new IELTS.SkinControl.SkinBar();
            this.lbTimes = new System.Windows.Forms.Label();
            this.btnRecord = new IELTS.SkinControl.SkinButton();
            this.btnPlay = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // RecordBar
            // 
            this.RecordBar.BackColor = System.Drawing.Color.Transparent;
            this.RecordBar.BackImage = global::IELTS.UI.Resource.BigSoundBack;
            this.RecordBar.BeforImage = global::IELTS.UI.Resource.BigSoundBefor;
            this.RecordBar.ButtonImage = global::IELTS.UI.Resource.SoundButton;
            this.RecordBar.DefaultValue = 0;
            this.RecordBar.IsDrag = false;
            this.RecordBar.Location = new System.Drawing.Point(24, 48);
            this.RecordBar.MaxValue = 0;
            this.RecordBar.MinValue = 0;
            this.RecordBar.Name = "RecordBar";
            this.RecordBar.Size = new System.Drawing.Size(226, 24);
            this.RecordBar.TabIndex = 0;
            // 
            // lbTimes
            // 
            this.lbTimes.AutoSize = true;
            this.lbTimes.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbTimes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(50)))), ((int)(((byte)(44)))));
            this.lbTimes.Location = new System.Drawing.Point(264, 44);
            this.lbTimes.Name = "lbTimes";
            this.lbTimes.Size = new System.Drawing.Size(70, 30);
            this.lbTimes.TabIndex = 1;
            this.lbTimes.Text = "00:00";
            // 
            // btnRecord
            // 
            this.btnRecord.BackColor = System.Drawing.Color.Empty;
            this.btnRecord.DisableImage = global::IELTS.UI.Resource.BtnDisable;
            this.btnRecord.DownImage = global::IELTS.UI.Resource.BtnHig;
            this.btnRecord.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnRecord.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnRecord.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(245)))), ((int)(((byte)(222)))));
            this.btnRecord.HightImage = global::IELTS.UI.Resource.BtnHig;
            this.btnRecord.Image = null;
            this.btnRecord.Location = new System.Drawing.Point(72, 106);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.NormalImage = global::IELTS.UI.Resource.BtnNormal;
            this.btnRecord.Size = new System.Drawing.Size(106, 45);
            this.btnRecord.TabIndex = 2;
            this.btnRecord.Text = "Record";
            this.btnRecord.Tip = "";
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Image = global::IELTS.UI.Resource.PlayButton;
            this.btnPlay.Location = new System.Drawing.Point(220, 108);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(44, 41);
            this.btnPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnPlay.TabIndex = 3;
            this.btnPlay.TabStop = false;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // ucRecorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnRecord);
            this.Controls.Add(this.lbTimes);
            this.Controls.Add(this.RecordBar);
            this.DoubleBuffered = true;
            this.Name = "ucRecorder";
            this.Size = new System.Drawing.Size(355, 175);
            ((System.ComponentModel.ISupportInitialize)(this.btnPlay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private IELTS.SkinControl.SkinBar RecordBar;
        private System.Windows.Forms.Label lbTimes;
        private IELTS.SkinControl.SkinButton btnRecord;
        private System.Windows.Forms.PictureBox btnPlay;
    }
}
