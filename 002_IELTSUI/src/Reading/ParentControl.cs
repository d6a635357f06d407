/*
 * Runs a reading test in the parent form. It sets up the form's exit button and a countdown timer,
 * paints the book, test and reading images as the background, and loads a ucReading control for
 * the paper. OnCreateControl does the layout and installs a GoBackMethod that asks before leaving.
 * The timer is added to the parent form, not to this control, so both a confirmed exit and
 * OnUnLoad remove it from the form. AchievementInfo supplies the Book and Test values for the
 * background images and is passed to ucReading.
 */
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Reading
{
    /// <summary>
    /// 阅读父窗体
    /// </summary>
    public class ParentControl : BaseControl
    {
        private IContainer components;
        /// <summary>
        /// 成绩信息
        /// </summary>
        public ExaPaperInfo AchievementInfo { get; set; }
        /// <summary>
        /// 时间控件
        /// </summary>
        UI.Common.ucTimer timer = new UI.Common.ucTimer();
        #region 构造，加载，初始化

        public ParentControl(ExaPaperInfo achievementInfo)
        {
            this.AchievementInfo = achievementInfo;
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.OnCommonLayout();
            // GoBackMethod returns true only when the user confirms. On cancel the timer stays on
            // the form.
            this.ParentForm.GoBackMethod = () =>
            {
                FormDialog dialog = new FormDialog("退出考试将不会保存答题记录，确定退出考试吗？","退出","取消");
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    ParentForm.Controls.Remove(timer);                    
                }
                return result == DialogResult.OK;
            };
        }

        #endregion

        #region 重写方法
        /// <summary>
        /// 卸载控件
        /// </summary>
        public override void OnUnLoad()
        {
            base.OnUnLoad();
            ParentForm.Controls.Remove(timer);
        }
        //重载:用来加载资源及：绘画相关事件
        public override void OnInit()
        {
            base.OnInit();
            // The background shows the book and test images chosen from AchievementInfo.
            ParentForm.PaintBackgroundMethod = e =>
            {
                Graphics g = e.Graphics;
                // Book and Test are trimmed before they form image names, so a Book of " 7 " loads
                // "book7".
                Image image = ParentForm.GetBitmap(@"book" + AchievementInfo.Book.Trim());
                g.DrawImage(image, 27, 46, image.Width, image.Height);
                image = ParentForm.GetBitmap(@"Test_" + AchievementInfo.Test.Trim());
                g.DrawImage(image, 200, 60, image.Width, image.Height);
                image = ParentForm.GetBitmap(@"reading");
                g.DrawImage(image, 290, 60, image.Width, image.Height);
            };
        }
        //共同布局方法
        protected virtual void OnCommonLayout()
        {
            this.ParentForm.btnGoBack.Visible = true;
            this.ParentForm.btnGoBack.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.ParentForm.btnGoBack.BackColor = System.Drawing.Color.Transparent;
            this.ParentForm.btnGoBack.NormalImage = Resource.ExitNormal;
            this.ParentForm.btnGoBack.DownImage = Resource.ExitHighlight;
            this.ParentForm.btnGoBack.HightImage = Resource.ExitHighlight;
            this.ParentForm.btnGoBack.Image = global::IELTS.UI.Resource.Return_normal;
            // The exit button sits 70 px from the form's right edge and the timer 180 px. Both are
            // anchored Top and Right, so they keep that distance when the form resizes.
            this.ParentForm.btnGoBack.Location = new System.Drawing.Point(this.ParentForm.Width - 70, 50);
            this.ParentForm.btnGoBack.Size = new System.Drawing.Size(38, 33);
            this.ParentForm.btnGoBack.Tip = "退出考试";
            //
            this.timer.Name = "ucTimer";
            this.timer.Location = new System.Drawing.Point(this.ParentForm.Width - 180, 50);
            this.timer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ParentForm.Controls.Add(timer);
            // The countdown starts as soon as the layout runs, which happens when the control is
            // created, with 60*60 = 3600 as its argument.
            timer.Start(60*60);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
        #endregion

        #region 事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // After this control loads, the reading control is put into the form's content area
            // and given focus.
            ucReading readingUc = new ucReading(AchievementInfo, 1, 1);
            ParentForm.AddControlToContent(readingUc);
            readingUc.Focus();
        }
        #endregion

        #region 释放所用资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
