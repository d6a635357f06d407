/*
 * Sets up the shared frame of the listening section: an exit button and a volume bar on the parent
 * form, background images for the book, test and section, and the state of the shared ZPlay
 * player. The constructor stores the exam paper info. OnCreateControl applies the layout and
 * installs the go-back confirmation, OnInit installs the background painter, and OnLoad resets the
 * player to volume 50 and shows the headset test. The sound bar is a child of ParentForm rather
 * than of this control, so both the confirmed go-back path and OnUnLoad remove it from the form
 * and dispose it themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI.Common;
using IELTS.Audio;

namespace IELTS.UI.Listening
{
    /// <summary>
    /// 听力的父容器（处理公共样式）
    /// </summary>
    public class ParentControl : BaseControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This object supplies the Book and Test keys for the background and is handed to the
        /// headset test control.
        /// </summary>
        public ExaPaperInfo AchievementInfo { get; set; }

        public ParentControl(ExaPaperInfo achievementInfo)
        {
            AchievementInfo = achievementInfo;
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The layout runs before the go-back delegate is set, and subclasses can override
            // OnCommonLayout to change it.
            OnCommonLayout();
            // The delegate returns true only when the user confirms. It then stops playback,
            // unhooks the player callback, and removes and disposes the sound bar. On cancel
            // nothing is released and false is returned.
            ParentForm.GoBackMethod = () =>
            {
                //退出考试  
                FormDialog dlg = new FormDialog("退出考试将不会保存答题记录，确定退出考试吗？", "退出", "取消");
                DialogResult result = dlg.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                dlg.Dispose();
                if (result == DialogResult.OK)
                {
                    //清除掉进度条
                    ZPlay.Instance.StopPlayback();
                    ZPlay.Instance.UnCallBackEvent();
                    ZPlay.Instance.Close();
                    ParentForm.Controls.Remove(SoundBar);
                    SoundBar.Dispose();
                }
                return result == DialogResult.OK;
            };
        }

        //进度条
        Panel SoundBar = new Panel();

        //释放资源
        public override void OnUnLoad()
        {
            base.OnUnLoad();
            ZPlay.Instance.StopPlayback();
            ZPlay.Instance.Close();
            // The bar belongs to ParentForm, so disposing this control would not reach it; it is
            // removed and disposed explicitly.
            ParentForm.Controls.Remove(SoundBar);
            SoundBar.Dispose();
        }

        //加载资源文件
        public override void OnInit()
        {
            base.OnInit();
            ParentForm.PaintBackgroundMethod = (PaintEventArgs e) =>
            {
                var g = e.Graphics;
                //绘制书的编号
                var picBook = ParentForm.GetBitmap("book" + AchievementInfo.Book.Trim());
                g.DrawImage(picBook, 27, 46, picBook.Width, picBook.Height);

                //绘制test
                var picTest = ParentForm.GetBitmap("Test_" + AchievementInfo.Test.Trim());
                g.DrawImage(picTest, 200, 60, picTest.Width, picTest.Height);

                //绘制听力
                var picListening = ParentForm.GetBitmap("listening");
                g.DrawImage(picListening, 290, 60, picListening.Width, picListening.Height);

            };
            // This stops and closes any playback left on the shared player.
            ZPlay.Instance.StopPlayback();
            ZPlay.Instance.Close();
        }

        //退出考试的样式
        protected virtual void OnCommonLayout()
        {
            ParentForm.btnGoBack.Visible = true;
            ParentForm.btnGoBack.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            ParentForm.btnGoBack.BackColor = Color.Transparent;
            ParentForm.btnGoBack.NormalImage = Resource.ExitNormal;
            ParentForm.btnGoBack.DownImage = Resource.ExitHighlight;
            ParentForm.btnGoBack.HightImage = Resource.ExitHighlight;
            ParentForm.btnGoBack.Image = Resource.Return_normal;

            // Both widgets are placed from the right edge and anchored right and top. For a
            // 1280-wide form the button sits at x 1210 and the bar spans 950 to 1170, and that gap
            // is kept when the form resizes.
            ParentForm.btnGoBack.Location = new Point(ParentForm.Width - 70, 55);
            ParentForm.btnGoBack.Size = new Size(26, 28);
            //设置提示信息
            ParentForm.btnGoBack.Tip = "退出考试";

            //初始化Sound进度条
            SoundBar.BackColor = Color.Transparent;
            SoundBar.Name = "SoundBar";
            SoundBar.Location = new Point(ParentForm.Width - 330, 55);
            SoundBar.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            SoundBar.Size = new Size(220, 25);
            var sound = new PictureBox();
            sound.Image = Resource.Sound;
            sound.SizeMode = PictureBoxSizeMode.AutoSize;
            sound.Location = new Point(0, 0);
            SoundBar.Controls.Add(sound);

            var bar = new SkinBar();
            bar.BackImage = Resource.SoundBack;
            bar.ButtonImage = Resource.SoundButton;
            bar.BeforImage = Resource.SoundBefor;
            bar.Location = new Point(40, 0);
            bar.BackColor = Color.Transparent;
            bar.Size = new System.Drawing.Size(166, 25);
            // The 0 to 100 range and the starting value of 50 match SetPlayerVolume(50, 50) in
            // OnLoad, so the slider shows the real volume at start.
            bar.MaxValue = 100;
            bar.MinValue = 0;
            SoundBar.Controls.Add(bar);
            bar.SetValue(50);
            bar.IsDrag = true;
            bar.Scroll += new System.EventHandler<SkinControl.ValueEventArgs>(bar_Scroll);

            // The bar is added to ParentForm, not to this control.
            ParentForm.Controls.Add(SoundBar);
        }

        //加载耳机测试容器
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The player is cleared and set to half volume before the headset test control is
            // placed in the form's content area.
            ZPlay.Instance.StopPlayback();
            ZPlay.Instance.Close();
            ZPlay.Instance.SetPlayerVolume(50, 50);
            var ucTryHeadset = new ucTryHeadset(AchievementInfo);

            ParentForm.AddControlToContent(ucTryHeadset);
        }

        private void bar_Scroll(object sender, SkinControl.ValueEventArgs e)
        {
            // The same value goes to both channels, so the slider moves left and right volume
            // together.
            ZPlay.Instance.SetPlayerVolume(e.Value, e.Value);
        }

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
            this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
