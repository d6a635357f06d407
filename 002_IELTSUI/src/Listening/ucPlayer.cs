/*
 * Plays a listening recording through the shared ZPlay.Instance player, one part after another,
 * and shows the time left and a progress bar across all parts. A recording has up to three part
 * files: path + "-A" + ext, path + ext, and path + "-B" + ext. Play opens each part to add its
 * length to Total and queue it, then starts the first part. The player's TimesChanged events drive
 * the countdown and the bar from SumTotal plus the position in the current part. Its StatusChanged
 * events start the next queued part and pass a status on to this control's own StatusChanged
 * subscribers.
 */
using IELTS.Audio;
using IELTS.UI.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Listening
{
    public class ucPlayer : UserControl
    {
        #region 字段及属性
        /// <summary>
        /// Raised with the player's status, with PlayContinue when a further part starts, or with
        /// StopPlayback once the queue is used up.
        /// </summary>
        public event EventHandler<PlayEventArgs> StatusChanged;
        private IContainer components;

        /// <summary>
        /// Part files still to play, in A, main, B order; Play creates and fills it.
        /// </summary>
        private Queue<string> Paths { get; set; }
        /// <summary>
        /// All in milliseconds: Total is the summed length of the queued parts, CurTotal the length
        /// of the current part, and SumTotal the length of the parts already finished.
        /// </summary>
        private Int64 Total=0, CurTotal = 0, SumTotal = 0;
        /// <summary>
        /// Stop sets this so the stop it causes is passed on as a stop instead of starting the next
        /// part; Play clears it.
        /// </summary>
        public  Boolean IsStop=false;
        #endregion

        #region 初始化
        public ucPlayer()
        {
            InitializeComponent();
        }
        #endregion

        #region 逻辑方法及重载
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
        }
        public void Play(String path)
        {
            Play(path, TStreamFormat.sfAAC);
        }
        public void Play(String path, TStreamFormat format)
        {
            IsStop = false;
            this.Paths = new Queue<String>();
            Boolean result = false;
            // For example, path "T1" with sfMp3 looks for "T1-A.mp3", "T1.mp3" and "T1-B.mp3"; any
            // other format uses ".aac".
            String ex = ".aac"; if (format == TStreamFormat.sfMp3) { ex = ".mp3";  }
            this.Total = this.CurTotal = this.SumTotal = 0;
            TStreamInfo info = new TStreamInfo();
            //打开文件
            if(this.InvokeRequired)
            {
                // Earlier playback is stopped, its callbacks released and its file closed before
                // the part files are opened to read their lengths.
                this.Invoke(new Action<Control>(ctl => {
                    ZPlay.Instance.StopPlayback();
                    ZPlay.Instance.UnCallBackEvent();
                    ZPlay.Instance.Close();
                }), this);
            }
            else
            {
                ZPlay.Instance.StopPlayback();
                ZPlay.Instance.UnCallBackEvent();
                ZPlay.Instance.Close();
            }
            // A part is opened here only to read its length. A part that fails to open counts
            // toward neither Total nor the queue, so A at 60000 ms, no main file and B at 30000 ms
            // give Total 90000 and the queue [A, B].
            result = ZPlay.Instance.OpenFile(path + "-A" + ex, format);
            if (result)
            {
                ZPlay.Instance.GetStreamInfo(ref info);
                this.Total += info.Length.ms;
                this.Paths.Enqueue(path + "-A" + ex);
            }
            ZPlay.Instance.Close();
            result = ZPlay.Instance.OpenFile(path + ex, format);
            if (result)
            {
                ZPlay.Instance.GetStreamInfo(ref info);
                this.Total += info.Length.ms;
                this.Paths.Enqueue(path + ex);
            }
            ZPlay.Instance.Close();
            result = ZPlay.Instance.OpenFile(path + "-B" + ex, format);
            if (result)
            {
                ZPlay.Instance.GetStreamInfo(ref info);
                this.Total += info.Length.ms;
                this.Paths.Enqueue(path + "-B" + ex);
            }
            //设置进度条范围
            PlayBar.MaxValue = (int)this.Total;
            // The bar spans 0 to Total, so SumTotal plus the current position moves it across all
            // parts.
            PlayBar.MinValue = 0;
            //注册事件
            ZPlay.Instance.TimesChanged += new EventHandler<TimeEventArgs>(Instance_TimesChanged);
            ZPlay.Instance.StatusChanged += new EventHandler<PlayEventArgs>(Instance_StatusChanged);
            // Playback starts with the first queued part. If no part file opened, the queue is
            // empty and nothing plays.
            if (!String.IsNullOrEmpty(path) && this.Paths.Count > 0)
            {
                // The last opened part is closed and the first queued part is reopened to play;
                // Instance_StatusChanged starts the remaining parts.
                ZPlay.Instance.Close();
                path = this.Paths.Dequeue();
                result = ZPlay.Instance.OpenFile(path, format);
                //开始播放
                result = ZPlay.Instance.StartPlayback();
            }
        }
        /// <summary>
        /// IsStop is set before StopPlayback so that a stop status arriving afterwards is not
        /// treated as the end of one part.
        /// </summary>
        public void Stop()
        {
            IsStop = true;
            ZPlay.Instance.StopPlayback();
            ZPlay.Instance.UnCallBackEvent();
            ZPlay.Instance.Close();
            btnPlay.Image = global::IELTS.UI.Resource.PlayButton;
            btnPlay.Enabled = false;
        }
        #endregion

        #region 事件逻辑
        void Instance_TimesChanged(object sender, TimeEventArgs e)
        {
            if (e.Status != PalyStatus.StopPlayback)
            {
                CurTotal = e.Length;
                // Time left is Total minus finished parts minus position, in seconds; the Int32
                // cast drops the fraction. For Total 90000, SumTotal 60000 and PlayTimes 12500:
                // 17500 / 1000 = 17.5, shown as "00:17", and the bar is set to 72500.
                Int32 secondsLeft = (Int32)Math.Round((Total - this.SumTotal - e.PlayTimes) / 1000.0, 5);
                if (secondsLeft < 0) { secondsLeft = 0; }
                Int32 m = Convert.ToInt32(Math.Floor(secondsLeft / 60.0));
                String time = m.ToString().PadLeft(2, '0') + ":" + (secondsLeft - 60*m).ToString().PadLeft(2, '0');
                // The label and bar are updated through Invoke on the control's thread.
                this.Invoke(new Action<Label>(lb => { lb.Text = time; this.PlayBar.SetValue(Convert.ToInt32(SumTotal + e.PlayTimes)); }), lbTimes);
            }
            else
            {
                // At a stop, the full part length stands in for the position. The label only
                // changes while time is left, so after the last part it keeps its previous text.
                CurTotal = e.Length;
                Int32 secondsLeft = (Int32)Math.Round((Total - this.SumTotal - CurTotal) / 1000.0, 5);
                if (secondsLeft > 0)
                {
                    Int32 m = Convert.ToInt32(Math.Floor(secondsLeft / 60.0));
                    String time = m.ToString().PadLeft(2, '0') + ":" + (secondsLeft - 60 * m).ToString().PadLeft(2, '0');
                    this.Invoke(new Action<Label>(lb => { lb.Text = time; this.PlayBar.SetValue(Convert.ToInt32(SumTotal + CurTotal)); }), lbTimes);
                }
            }
        }
        void Instance_StatusChanged(object sender, PlayEventArgs e)
        {
            PlayEventArgs args = null;
            if (e.Status == PalyStatus.StopPlayback && !IsStop)
            {
                // The finished part's length is added to SumTotal so the countdown and bar carry
                // on from it in the next part.
                this.SumTotal += this.CurTotal;
                if (this.Paths.Count > 0)
                {
                    String path = this.Paths.Dequeue();
                    //再次播放
                    if (!String.IsNullOrEmpty(path))
                    {
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action<Control>(ctl => {
                                ZPlay.Instance.Close();
                                // The next part's format is read from the file itself, not taken
                                // from the format given to Play.
                                TStreamFormat format = ZPlay.Instance.GetFileFormat(path);
                                ZPlay.Instance.OpenFile(path, format);
                                ZPlay.Instance.StartPlayback();
                            }), this);
                        }
                        args = new PlayEventArgs(PalyStatus.PlayContinue);
                    }
                    else
                    {
                        args = new PlayEventArgs(PalyStatus.StopPlayback);
                    }
                }
                else
                {
                    // No parts remain, so the recording has ended: the play button is disabled and
                    // shows the play image.
                    args = new PlayEventArgs(PalyStatus.StopPlayback);
                    this.Invoke(new Action<PictureBox>(ctl => 
                    {  
                        ctl.Enabled = false;
                        ctl.Image = global::IELTS.UI.Resource.PlayButton;
                    }), this.btnPlay);
                }
            }
            else
            {
                args = new PlayEventArgs(e.Status);
            }
            // Subscribers receive the translated status, not the player's raw event.
            if (this.StatusChanged != null) { this.StatusChanged.Invoke(this, args); }
        }
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the pause dialog is closed, so playback stays paused until
            // then and resumes right after.
            ZPlay.Instance.PausePlayback();
            this.btnPlay.Image = global::IELTS.UI.Resource.PlayButton;
            FormDialog frm = new FormDialog("考试暂停！","返回",22);
            frm.ShowDialog();
            ZPlay.Instance.ResumePlayback();
            this.btnPlay.Image = global::IELTS.UI.Resource.PauseButton;
        }
        #endregion

        #region 释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region 设计器代码
        private void InitializeComponent()
        {
            this.PlayBar = new IELTS.SkinControl.SkinBar();
            this.lbTimes = new System.Windows.Forms.Label();
            this.btnPlay = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // PlayBar
            // 
            this.PlayBar.BackColor = System.Drawing.Color.Transparent;
            this.PlayBar.BackImage = global::IELTS.UI.Resource.BigSoundBack;
            this.PlayBar.BeforImage = global::IELTS.UI.Resource.BigSoundBefor;
            this.PlayBar.ButtonImage = global::IELTS.UI.Resource.SoundButton;
            this.PlayBar.DefaultValue = 0;
            this.PlayBar.IsDrag = false;
            this.PlayBar.Location = new System.Drawing.Point(48, 39);
            this.PlayBar.MaxValue = 0;
            this.PlayBar.MinValue = 0;
            this.PlayBar.Name = "PlayBar";
            this.PlayBar.Size = new System.Drawing.Size(216, 24);
            this.PlayBar.TabIndex = 0;
            // 
            // lbTimes
            // 
            this.lbTimes.AutoSize = true;
            this.lbTimes.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbTimes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(50)))), ((int)(((byte)(44)))));
            this.lbTimes.Location = new System.Drawing.Point(283, 35);
            this.lbTimes.Name = "lbTimes";
            this.lbTimes.Size = new System.Drawing.Size(70, 30);
            this.lbTimes.TabIndex = 1;
            this.lbTimes.Text = "02:49";
            // 
            // btnPlay
            // 
            this.btnPlay.Image = global::IELTS.UI.Resource.PauseButton;
            this.btnPlay.Location = new System.Drawing.Point(155, 82);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(44, 41);
            this.btnPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnPlay.TabIndex = 2;
            this.btnPlay.TabStop = false;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // ucPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::IELTS.UI.Resource.PlayerBorder;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.lbTimes);
            this.Controls.Add(this.PlayBar);
            this.DoubleBuffered = true;
            this.Name = "ucPlayer";
            this.Size = new System.Drawing.Size(385, 142);
            ((System.ComponentModel.ISupportInitialize)(this.btnPlay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private IELTS.SkinControl.SkinBar PlayBar;
        private System.Windows.Forms.Label lbTimes;
        private System.Windows.Forms.PictureBox btnPlay;
        #endregion
    }
}
