/*
 * Practice screen shown before the speaking part. The recorder writes to a file in the application
 * folder, and Continue is only enabled while the shared player reports Complete or Stop. Continue
 * closes the player, drops its callbacks and puts a ucSpeaking control with the same paper into
 * the form's content area. Enter triggers Continue through the parent form's key-up handler.
 */
using IELTS.Audio;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Speaking
{
    public partial class ucTrySpeaking : UserControl
    {
        public ExaPaperInfo AchievementInfo { get; set; }

        private Panel SoundBar = new Panel();

        public ucTrySpeaking(ExaPaperInfo achievementInfo)
        {
            AchievementInfo = achievementInfo;
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The recording path is set here, not in the designer, because Application.StartupPath
            // is only known at run time.
            Recorder.Path = Application.StartupPath + "\\Record\\test.aac";
            (this.ParentForm as SkinForm).KeyUpHandler = new KeyEventHandler(KeyUpMethod);
            btnContinue.Focused = true;
        }

        private void bar_Scroll(object sender, ValueEventArgs e)
        {
            ZPlay.Instance.SetPlayerVolume(e.Value * 2, e.Value * 2);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The status handler calls Invoke, so the button is always changed on this control's
            // thread, whatever thread raises the player's event.
            ZPlay.Instance.StatusChanged += new EventHandler<PlayEventArgs>(Instance_StatusChanged);
        }

        private void Instance_StatusChanged(object sender, PlayEventArgs e)
        {
            // Every status except Complete or Stop turns the button off, so Continue can't be used
            // while audio is still going.
            if (e.Status != PalyStatus.Complete && e.Status != PalyStatus.Stop)
            {
                this.Invoke(new Action<SkinButton>(btn => btn.Enabled = false), btnContinue);
                return;
            }
            this.Invoke(new Action<SkinButton>(btn => btn.Enabled = true), btnContinue);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Centres the panel across the width at a fixed top of 80. For example, a width of
            // 1280 and a panel of 719 gives x = 280.
            pnlBar.Location = new Point((this.Width - pnlBar.Width) / 2, 80);
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // The player is closed and unhooked before the screen is replaced, so this control
            // gets no more status events.
            ZPlay.Instance.Close();
            ZPlay.Instance.UnCallBackEvent();
            var speaking = new ucSpeaking(AchievementInfo, 1);
            (this.ParentForm as SkinForm).AddControlToContent(speaking);
        }

        private void KeyUpMethod(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && btnContinue.Enabled)
            {
                // Runs the same path as a mouse click. The handler ignores its EventArgs, so null
                // is passed.
                btnContinue_Click(btnContinue, null);
            }
        }
    }
}
