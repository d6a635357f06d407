/*
 * Runs a headset check before listening: Play opens and plays the Audio\test.mp3 file under the
 * startup folder, the bar follows the play position, and Continue stays disabled until the player
 * reports a stop. Status and time events from the shared ZPlay instance drive these updates.
 * Continue, or Enter once Continue is enabled, hands the paper info to a new ucListening in the
 * host SkinForm.
 */
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.Domain;
using IELTS.UI.Common;
using IELTS.Audio;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Listening
{
    /// <summary>
    /// 用户试戴耳机
    /// </summary>
    public partial class ucTryHeadset : UserControl
    {
        public ucTryHeadset(ExaPaperInfo info)
        {
            this.DoubleBuffered = true;
            AchievementInfo = info;
            InitializeComponent();
        }

        public ucTryHeadset()
            : this(null)
        {
        }

        private ExaPaperInfo AchievementInfo { get; set; }

        private PictureBox picLogo = new PictureBox();

        private Label lbTest = new Label();

        private Panel SoundBar = new Panel();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            btnContinue.Focused = true;

            // Centres the panel horizontally, 80 pixels from the top: a width of 1280 and a panel
            // width of 486 give x = 397.
            pnlBar.Location = new Point((this.Width - pnlBar.Width) / 2, 80);

            ZPlay.Instance.Close();

            // The status handler is the only code that enables Continue, which the designer starts
            // disabled.
            ZPlay.Instance.StatusChanged += new EventHandler<PlayEventArgs>(Instance_StatusChanged);
            ZPlay.Instance.TimesChanged += new EventHandler<TimeEventArgs>(Instance_TimesChanged);
            (this.ParentForm as SkinControl.SkinForm).KeyUpHandler = KeyUpMethod;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            pnlBar.Location = new Point((this.Width - pnlBar.Width) / 2, 80);
        }

        private void btnTryTest_Click(object sender, EventArgs e)
        {
            // Playback starts only when the player reports bassOpen; in any other status the click
            // does nothing.
            if (ZPlay.Instance.Status == PalyStatus.bassOpen)
            {
                this.btnContinue.Enabled = false;
                string strFile = Application.StartupPath + "\\Audio\\test.mp3";

                TStreamFormat fomat = ZPlay.Instance.GetFileFormat(strFile);
                TStreamInfo info = new TStreamInfo();
                //试试mp3文件。

                bool sucees = ZPlay.Instance.OpenFile(strFile, fomat);

                ZPlay.Instance.GetStreamInfo(ref info);

                // The bar's range is the stream length in milliseconds, and the TimesChanged
                // handler moves the bar within it.
                PlayerBar.MaxValue = (int)info.Length.ms;
                PlayerBar.MinValue = 0;
                sucees = ZPlay.Instance.StartPlayback();

                // Only the StartPlayback result is checked; on failure a message is shown and
                // Continue stays disabled.
                if (!sucees)
                {
                    MessageBox.Show("播放试音文件失败，可能是您的计算机没有安装声音设备，或者声音设备不能正常使用。", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.btnTryTest.Text = "Playing";
                btnTryTest.Enabled = false;
                btnTryTest.TabStop = false;
            }
        }

        private void Instance_TimesChanged(object sender, TimeEventArgs e)
        {
            // Invoke runs the update on the control's own thread, whichever thread raises the
            // event.
            this.Invoke(new Action<SkinControl.SkinBar>((p) =>
            {
                p.SetValue((int)e.PlayTimes);
            }), PlayerBar);
        }

        private void Instance_StatusChanged(object sender, PlayEventArgs e)
        {
            if (e.Status == PalyStatus.bassStop)
            {
                this.Invoke(new Action<SkinControl.SkinButton>((btn) =>
                {
                    btn.Text = "Play";
                    btn.Enabled = true;
                    PlayerBar.SetValue(0);
                    this.btnContinue.Enabled = true;
                }), btnTryTest);
            }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            ZPlay.Instance.UnCallBackEvent();
            //试音完成，试音跳转，第一个考试
            var listening = new ucListening(AchievementInfo, 1, 1);

            (this.ParentForm as SkinControl.SkinForm).AddControlToContent(listening);
        }

        private void KeyUpMethod(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (btnContinue.Enabled)
                {
                    this.btnContinue_Click(this.btnContinue, null);
                }
            }
        }
    }
}
