/*
 * Acts as the base screen for a speaking test, placing shared chrome on the hosting form and
 * controlling the shared ZPlay player. When the control is created, it adds a volume bar and an
 * exit button to the parent form. It also installs an exit callback that asks for confirmation
 * and, if confirmed, stops playback and removes the volume bar. OnInit sets the form's background
 * painting from the paper's book and test values, and OnLoad puts a ucTrySpeaking view for the
 * same paper into the form's content area. The volume bar is owned here but lives on ParentForm,
 * so OnUnLoad and the confirmed exit both remove it from there and dispose it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.Audio;
using IELTS.UI.Common;

namespace IELTS.UI.Speaking
{
    /// <summary>
    /// 试卷界面父类
    /// </summary>
    public class ParentControl : BaseControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 当前试卷信息
        /// </summary>
        public ExaPaperInfo AchievementInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the sound icon and volume slider. It is added to ParentForm rather than to this
        /// control.
        /// </summary>
        private Panel SoundBar = new Panel();

        /// <summary>
        /// 初始化
        /// </summary>
        public ParentControl(ExaPaperInfo achievementInfo)
        {
            this.AchievementInfo = achievementInfo;           
              InitializeComponent();
        }
       
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnNormalLayout();
            // The callback returns true only when the user confirms in the dialog. The dialog is
            // disposed before its result is checked, and the stored result is used after that.
            this.ParentForm.GoBackMethod = () =>
            {
                FormDialog d = new FormDialog("退出考试将不会保存答题记录，确定退出考试吗？", "退出", "取消");
                DialogResult res=d.ShowDialog();
                d.Dispose();
                if (res == DialogResult.OK)
                {
                    //取消播放
                    ZPlay.Instance.StopPlayback();
                    ZPlay.Instance.Close();
                    this.ParentForm.Controls.Remove(SoundBar);
                    SoundBar.Dispose();
                }
                return res==DialogResult.OK;
            };
        }

        /// <summary>
        /// 卸载时停止播放
        /// </summary>
        public override void OnUnLoad()
        {
            base.OnUnLoad();
          
            //取消播放
            ZPlay.Instance.StopPlayback();
            ZPlay.Instance.Close();
            // SoundBar sits in ParentForm's controls, not this control's, so it must be removed
            // there or it stays on the form after this screen unloads.
            this.ParentForm.Controls.Remove(SoundBar);
            SoundBar.Dispose();
        }

        /// <summary>
        /// 设置背景绘制
        /// </summary>
        public override void OnInit()
        {
            base.OnInit();
           
            // Resource names are built from the trimmed paper fields: for example, Book "9" and
            // Test "2" draw "book9" and "Test_2", followed by the fixed "Speaking" image.
            this.ParentForm.PaintBackgroundMethod = (e) =>
            {
                Graphics g = e.Graphics;
                Image img = this.ParentForm.GetBitmap("book" + AchievementInfo.Book.Trim());
                g.DrawImage(img, 27, 46, img.Width, img.Height);

                img = this.ParentForm.GetBitmap("Test_" + AchievementInfo.Test.Trim());
                g.DrawImage(img, 200, 60, img.Width, img.Height);

                img = this.ParentForm.GetBitmap("Speaking");
                g.DrawImage(img, 290, 60, img.Width, img.Height);
            };
        }

        /// <summary>
        /// 默认布局
        /// </summary>
        protected virtual void OnNormalLayout()
        {          
            SoundBar.BackColor = Color.Transparent;
            SoundBar.Name = "SoundBar";
            // Anchored top-right 330 px from the form's right edge, so it keeps that position when
            // the form resizes. The exit button below is placed 70 px from the same edge.
            SoundBar.Location = new Point(this.ParentForm.Width - 330, 55);
            SoundBar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SoundBar.Size = new Size(220, 25);
            PictureBox pic = new PictureBox();
            pic.Image = Resource.Sound;
            pic.SizeMode = PictureBoxSizeMode.AutoSize;
            pic.Location = new System.Drawing.Point(0, 0);
            SoundBar.Controls.Add(pic);

            SkinBar bar = new SkinBar();
            bar.BackImage = Resource.SoundBack;
            bar.ButtonImage = Resource.SoundButton;
            bar.BeforImage = Resource.SoundBefor;
            bar.Location = new Point(40, 0);
            bar.BackColor = Color.Transparent;
            bar.Size = new Size(166, 25);
            // The range 0–100 matches the volume values passed to SetPlayerVolume, and the slider
            // starts at the midpoint.
            bar.MaxValue = 100;
            bar.MinValue = 0;
            SoundBar.Controls.Add(bar);
            bar.SetValue(50);
            bar.IsDrag = true;
            bar.Scroll += bar_Scroll;

            this.ParentForm.Controls.Add(SoundBar);

            this.ParentForm.btnGoBack.Visible = true;
            this.ParentForm.btnGoBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ParentForm.btnGoBack.BackColor = Color.Transparent;
            this.ParentForm.btnGoBack.NormalImage = Resource.ExitNormal;
            this.ParentForm.btnGoBack.DownImage = Resource.ExitHighlight;
            this.ParentForm.btnGoBack.HightImage = Resource.ExitHighlight;
            this.ParentForm.btnGoBack.Image = Resource.Return_normal;
            this.ParentForm.btnGoBack.Location = new Point(this.ParentForm.Width - 70, 50);
            this.ParentForm.btnGoBack.Size = new Size(38, 33);
            this.ParentForm.btnGoBack.Tip = "退出考试";

        }

        private void bar_Scroll(object sender, ValueEventArgs e)
        {
            // The same slider value is used as both the left and right channel volume.
            ZPlay.Instance.SetPlayerVolume(e.Value, e.Value);
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Calls the OnMaxLayout hook on every size change. It is empty here, so only derived
            // screens that override it do any work.
            OnMaxLayout();
        }

        /// <summary>
        /// 尺寸改变时布局
        /// </summary>
        protected virtual void OnMaxLayout()
        {
            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);           
            // The content view gets the same paper info as this screen.
            ucTrySpeaking mainui = new ucTrySpeaking(AchievementInfo);           
            this.ParentForm.AddControlToContent(mainui);           
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected virtual void OnDataBind()
        {
        }

        private Image GetLogo()
        {
            // Maps book "4" to "9" to the logo images, and any other value falls back to bookC4.
            // Book is compared as stored, without the Trim that OnInit applies, so a value with
            // surrounding spaces also gets the bookC4 logo.
            switch (this.AchievementInfo.Book)
            {
                case "9":
                    return Resource.bookC9;
                case "8":
                    return Resource.bookC8;
                case "7":
                    return Resource.bookC7;
                case "6":
                    return Resource.bookC6;
                case "5":
                    return Resource.bookC5;
                case "4":
                    return Resource.bookC4;
                default:
                    return Resource.bookC4;
            }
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
