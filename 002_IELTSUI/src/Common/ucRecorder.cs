/*
 * Records to Path through the shared ZPlay player and plays the file back, using one Record/Stop
 * button and one play/pause image. Both buttons only start or switch the player. A 200 ms timer
 * then polls Position and Status to update the time label and the bar, stops recording at
 * MaxRecordLength, and resets the buttons once the player is stopped.
 */
using IELTS.Audio;
using System;
using System.IO;
using System.Windows.Forms;

namespace IELTS.UI.Common
{
    /// <summary>
    /// 录音控件：点一次开始录音，再点一次或到最长时间停止；播放按钮回放录音
    /// </summary>
    public partial class ucRecorder : UserControl
    {
        public ucRecorder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 录音文件路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 最长录音时间（毫秒）
        /// </summary>
        public int MaxRecordLength { get; set; }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            // 录音中再点一次即停止，计时器随后复位按钮
            if (ZPlay.Instance.Status == PalyStatus.Lock)
            {
                // Only stops the recording. The timer sees Stop on its next tick and resets the
                // button text.
                ZPlay.Instance.StopPlayback();
                return;
            }
            // Creates the folder if it is missing and leaves an existing one as it is.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.Path));
            ZPlay.Instance.StartRecord(this.Path, this.MaxRecordLength);
            this.RecordBar.MaxValue = this.MaxRecordLength;
            this.btnRecord.Text = "Stop";
            this.btnPlay.Image = Resource.PlayButton;
            this.timer.Start();
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (ZPlay.Instance.Status == PalyStatus.Play)
            {
                ZPlay.Instance.PausePlayback();
                this.btnPlay.Image = Resource.PlayButton;
                return;
            }
            if (ZPlay.Instance.Status == PalyStatus.Pause)
            {
                ZPlay.Instance.ResumePlayback();
            }
            else
            {
                // 录音中或还没有录音时打不开，什么也不做
                TStreamInfo info = new TStreamInfo();
                // OpenFile returns false while recording, and either call may fail when there is
                // no recording, so nothing changes.
                if (!ZPlay.Instance.OpenFile(this.Path, TStreamFormat.WAVE_PCM) || !ZPlay.Instance.StartPlayback())
                {
                    return;
                }
                ZPlay.Instance.GetStreamInfo(ref info);
                // The bar's range becomes the file length, replacing the recording maximum.
                this.RecordBar.MaxValue = (int)info.Length.ms;
            }
            this.btnPlay.Image = Resource.PauseButton;
            this.timer.Start();
        }

        /// <summary>
        /// 录音或回放中显示时间和进度；到最长时间停止录音，停止后复位按钮
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            uint times = ZPlay.Instance.Position;
            // The uint position and the int maximum are compared as long values, so a maximum of 0
            // stops recording on the first tick.
            if (ZPlay.Instance.Status == PalyStatus.Lock && times >= this.MaxRecordLength)
            {
                ZPlay.Instance.StopPlayback();
            }
            // ZPlay sets Stop itself when playback ends, so this also resets the buttons after a
            // finished replay.
            if (ZPlay.Instance.Status == PalyStatus.Stop)
            {
                this.timer.Stop();
                this.btnRecord.Text = "Record";
                this.btnPlay.Image = Resource.PlayButton;
                return;
            }
            int seconds = (int)times / 1000;
            // Example: 75300 ms gives 75 s, shown as 01:15.
            this.lbTimes.Text = (seconds / 60).ToString().PadLeft(2, '0') + ":" + (seconds % 60).ToString().PadLeft(2, '0');
            this.RecordBar.SetValue((int)times);
        }
    }
}
