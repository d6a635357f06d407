/*
 * Hosts the writing part of an exam inside the skinned parent form. When it is initialised, it
 * sets the form's background painter to draw the book, test and "Writing" images. When it is
 * created, it turns the form's go-back button into an exit button that asks for confirmation. When
 * it loads, it puts a ucWriting into the form's content area. Both a confirmed exit and unloading
 * remove the form's child control named "ucTimer".
 */
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Writing
{
    public partial class ParentControl : BaseControl
    {
        public ExaPaperInfo AchievementInfo { get; set; }

        public ParentControl(ExaPaperInfo achievementInfo)
        {
            AchievementInfo = achievementInfo;
            InitializeComponent();
        }

        public override void OnInit()
        {
            base.OnInit();
            // The painter runs on every background paint and looks up the bitmaps by name on each
            // call. A Book of " 5 " becomes the key "book5", and the Test value is trimmed the
            // same way after "Test_".
            this.ParentForm.PaintBackgroundMethod = new SkinForm.DelegatePaintBackground(e =>
            {
                var g = e.Graphics;
                Image image = this.ParentForm.GetBitmap("book" + AchievementInfo.Book.Trim());
                // The images are drawn at fixed positions and at their own size.
                g.DrawImage(image, 27, 46, image.Width, image.Height);
                image = this.ParentForm.GetBitmap("Test_" + AchievementInfo.Test.Trim());
                g.DrawImage(image, 200, 60, image.Width, image.Height);
                image = this.ParentForm.GetBitmap("Writing");
                g.DrawImage(image, 290, 60, image.Width, image.Height);
            });
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.ParentForm.btnGoBack.Visible = true;
            this.ParentForm.btnGoBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ParentForm.btnGoBack.BackColor = Color.Transparent;
            this.ParentForm.btnGoBack.NormalImage = Resource.ExitNormal;
            this.ParentForm.btnGoBack.DownImage = Resource.ExitHighlight;
            this.ParentForm.btnGoBack.HightImage = Resource.ExitHighlight;
            this.ParentForm.btnGoBack.Image = Resource.Return_normal;
            // The x position follows the form's width, and the right anchor keeps the button near
            // the right edge. For example, a form 1280 wide puts the button at x = 1210.
            this.ParentForm.btnGoBack.Location = new Point(this.ParentForm.Width - 70, 55);
            this.ParentForm.btnGoBack.Size = new Size(38, 33);
            this.ParentForm.btnGoBack.Tip = "退出考试";
            // The delegate returns true only when the user confirms. The timer is removed before
            // that value goes back to the form.
            this.ParentForm.GoBackMethod = new SkinForm.DelegateMethod(() =>
            {
                var dialog = new FormDialog("退出考试将不会保存答题记录，确定退出考试吗？", "退出", "取消");
                var result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // RemoveByKey finds a child by its Name and does nothing if there is no match,
                    // so exiting works even without a timer.
                    this.ParentForm.Controls.RemoveByKey("ucTimer");
                }
                return result == DialogResult.OK;
            });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var writing = new ucWriting(AchievementInfo, 1);
            this.ParentForm.AddControlToContent(writing);
        }

        public override void OnUnLoad()
        {
            base.OnUnLoad();
            // Removes the countdown again when the control is unloaded, so no timer is left on the
            // form after the writing part is gone.
            this.ParentForm.Controls.RemoveByKey("ucTimer");
        }
    }
}
