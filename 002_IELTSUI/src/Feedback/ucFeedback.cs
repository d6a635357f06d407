/*
 * Shows a feedback page over a fixed background image with a group-number panel below it. OnInit
 * makes the form paint a logo and a feedback image and turns the form's back button into a
 * "previous page" button at the top right.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using IELTS.SkinControl;

namespace IELTS.UI.Feedback
{
    public partial class ucFeedback : BaseControl
    {
        public ucFeedback() : base()
        {
            InitializeComponent();

        }

        public override void OnInit()
        {
            base.OnInit();
            // txtFocus is zero pixels wide, so giving it focus keeps the caret away from the
            // visible read-only number box.
            this.txtFocus.Focus();

            // Nothing is cached: both images are fetched from the form and drawn on every paint.
            this.ParentForm.PaintBackgroundMethod = (PaintEventArgs e) =>
            {
                Graphics g = e.Graphics;

                Image img = this.ParentForm.GetBitmap("min_logo");
                g.DrawImage(img, 20, 10, img.Width, img.Height);

                img = this.ParentForm.GetBitmap("Feedback");
                g.DrawImage(img, 40, 60, img.Width, img.Height);
            };
            this.ParentForm.btnGoBack.Visible = true;
            this.ParentForm.btnGoBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ParentForm.btnGoBack.BackColor = Color.Transparent;
            this.ParentForm.btnGoBack.NormalImage = Resource.PrePage_Highlight;
            this.ParentForm.btnGoBack.DownImage = Resource.PrePage_Normal;
            this.ParentForm.btnGoBack.HightImage = Resource.PrePage_Normal;
            this.ParentForm.btnGoBack.Image = Resource.Return_normal;
            this.ParentForm.btnGoBack.Location = new System.Drawing.Point(this.ParentForm.Width - 150, 65);
            this.ParentForm.btnGoBack.Size = new System.Drawing.Size(107, 18);
            this.ParentForm.btnGoBack.Tip = "返回上一页";
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.txtFocus.Focus();

            // Centres the panel horizontally, shifted 10 pixels left. Vertically, with height 680
            // and panel height 40, (680 − 40 − 460) / 2 = 90 gives y = 590.
            int x = (this.Width - this.pnlGroup.Width) / 2 - 10;
            int y = this.Height - ((this.Height - this.pnlGroup.Height-440 - 20) / 2);
            this.pnlGroup.Location = new System.Drawing.Point(x,y);
        }
    }
}
