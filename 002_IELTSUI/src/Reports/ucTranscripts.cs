/*
 * Shows a finished test's transcript, with a menu on the left and, on the right, the report
 * control belonging to the chosen menu entry. When the control is first created, it binds the menu
 * to the test record. When IsUpload is set, it also queues Sys.UpTranscripts on a thread-pool
 * thread. OnInit configures the host form's back button, stops audio when leaving, and paints the
 * book and test heading images.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IELTS.Audio;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI.Common;

namespace IELTS.UI.Reports
{
    /// <summary>
    /// 成绩单：左边菜单，右边显示所选菜单项的报告
    /// </summary>
    public class ucTranscripts : BaseControl
    {
        /// <summary>
        /// 考试记录
        /// </summary>
        private AchievementInfo AchievementInfo { get; set; }

        /// <summary>
        /// 是否上传成绩（刚考完时上传，查看历史时不上传）
        /// </summary>
        private bool IsUpload { get; set; }

        /// <summary>
        /// The one-argument form sets IsUpload to true.
        /// </summary>
        public ucTranscripts(AchievementInfo info)
            : this(info, true)
        {
        }

        public ucTranscripts(AchievementInfo info, bool isUpload)
        {
            this.AchievementInfo = info;
            this.IsUpload = isUpload;
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // 菜单此时已在窗体上，DataBind会立即选中Listening
            this.menu.DataBind(this.AchievementInfo);
            if (this.IsUpload)
            {
                // Runs off the UI thread, so the screen appears without waiting for the call to
                // finish.
                ThreadPool.QueueUserWorkItem(o => Sys.UpTranscripts());
            }
        }

        public override void OnInit()
        {
            base.OnInit();
            // The back button lives on the host form and ucTestList changes it too, so all of its
            // images, its position and its tip are set here again.
            this.ParentForm.btnGoBack.Visible = true;
            this.ParentForm.btnGoBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ParentForm.btnGoBack.BackColor = Color.Transparent;
            this.ParentForm.btnGoBack.NormalImage = Resource.PrePage_Highlight;
            this.ParentForm.btnGoBack.DownImage = Resource.PrePage_Normal;
            this.ParentForm.btnGoBack.HightImage = Resource.PrePage_Normal;
            this.ParentForm.btnGoBack.Image = Resource.Return_normal;
            // Placed 150 pixels from the form's right edge; the Top|Right anchor keeps that gap
            // when the form resizes.
            this.ParentForm.btnGoBack.Location = new Point(this.ParentForm.Width - 150, 65);
            this.ParentForm.btnGoBack.Size = new Size(107, 18);
            this.ParentForm.btnGoBack.Tip = "返回上一页";
            // 离开时停止正在播放的录音
            this.ParentForm.GoBackMethod = () =>
            {
                ZPlay.Instance.UnCallBackEvent();
                ZPlay.Instance.StopPlayback();
                ZPlay.Instance.Close();
                return true;
            };
            this.ParentForm.PaintBackgroundMethod = (PaintEventArgs e) =>
            {
                Graphics g = e.Graphics;
                // Resource keys are built from trimmed values, so padding stored around Book or
                // Test does not change the key.
                Image img = this.ParentForm.GetBitmap("book" + this.AchievementInfo.Book.Trim());
                g.DrawImage(img, 27, 46, img.Width, img.Height);
                img = this.ParentForm.GetBitmap("Test_" + this.AchievementInfo.Test.Trim());
                g.DrawImage(img, 200, 60, img.Width, img.Height);
            };
        }

        /// <summary>
        /// 显示菜单项对应的报告，没有报告时右边为空
        /// </summary>
        private void menu_ItemClick(object sender, MenuItemEventArgs e)
        {
            // The previous report is removed before the new one is added, so only one report shows
            // at a time.
            this.pnlContent.Controls.Clear();
            if (e.DataControl != null)
            {
                this.pnlContent.Controls.Add(e.DataControl);
            }
        }

        #region 销毁
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private ucMenu menu;
        private System.Windows.Forms.Label lbSplit;
        private System.Windows.Forms.Panel pnlContent;

        private void InitializeComponent()
        {
            this.menu = new IELTS.UI.Common.ucMenu();
            this.lbSplit = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Location = new System.Drawing.Point(40, 10);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(224, 635);
            this.menu.TabIndex = 0;
            this.menu.ItemClick += new System.EventHandler<IELTS.UI.Common.MenuItemEventArgs>(this.menu_ItemClick);
            // 
            // lbSplit
            // 
            this.lbSplit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbSplit.BackColor = System.Drawing.Color.FromArgb(204, 196, 175);
            this.lbSplit.Location = new System.Drawing.Point(290, 10);
            this.lbSplit.Name = "lbSplit";
            this.lbSplit.Size = new System.Drawing.Size(5, 650);
            this.lbSplit.TabIndex = 1;
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.AutoScroll = true;
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Location = new System.Drawing.Point(310, 10);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(930, 650);
            this.pnlContent.TabIndex = 2;
            // 
            // ucTranscripts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.lbSplit);
            this.Controls.Add(this.menu);
            this.Name = "ucTranscripts";
            this.Size = new System.Drawing.Size(1280, 680);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
