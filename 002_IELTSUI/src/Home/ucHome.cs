/*
 * Builds the home page: a start panel that opens the book list, a line naming the most recent mock
 * test, buttons to the history report and feedback pages, and a closable banner in the lower
 * right. OnCreateControl adds the controls built in code and sets isCreate. OnInit then sets up
 * the shared parent form, fills the latest-test line and decides whether the banner stays. Page
 * changes go through ParentForm.GoTo with a new page control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IELTS.DataAccess.Domain;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess;

namespace IELTS.UI.Home
{
    public class ucHome : IELTS.SkinControl.BaseControl
    {
        /// <summary>
        /// Set by OnCreateControl and cleared at the end of every OnInit. The banner therefore
        /// survives only an OnInit that follows creation with no other OnInit in between; each
        /// later OnInit removes it.
        /// </summary>
        private bool isCreate;

        #region 构造函数
        public ucHome()
        {
            InitializeComponent();
        }
        #endregion
        #region 重写方法
        #region 创建
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Close icon placed at x 330 on the 347-pixel-wide banner, near its top-right corner.
            // Clicking it hides the banner and removes it from this control.
            PictureBox picClose = new PictureBox();
            picClose.Image = Resource.close;
            picClose.Location = new Point(330, 0);
            picClose.SizeMode = PictureBoxSizeMode.AutoSize;
            picClose.Click += new EventHandler((object sender, EventArgs e) =>
            {
                picBanner.Visible = false;
                this.Controls.Remove(picBanner);
            });
            picBanner.Controls.Add(picClose);
            isCreate = true;
            picBanner.Click += new EventHandler((object sender,EventArgs e) => 
            {
                System.Diagnostics.Process.Start("explorer.exe", "http://questionbank.example/ielts.html");
            });
            // 历史成绩与意见反馈按钮，上下排在开始模考与题型练习之间，底边与开始模考对齐
            IELTS.SkinControl.SkinButton btnHistory = new IELTS.SkinControl.SkinButton();
            btnHistory.NormalImage = Resource.History_Normal;
            btnHistory.HightImage = Resource.History_Highlight;
            btnHistory.Location = new Point(351, 416);
            btnHistory.Size = btnHistory.NormalImage.Size;
            btnHistory.Click += new EventHandler((object sender, EventArgs e) => { ParentForm.GoTo(new Reports.ucHistoryList()); });
            pnlLayout.Controls.Add(btnHistory);
            PictureBox picFeedback = new PictureBox();
            picFeedback.Image = Resource.FeedImage;
            picFeedback.Location = new Point(351, 472);
            picFeedback.SizeMode = PictureBoxSizeMode.AutoSize;
            picFeedback.Cursor = Cursors.Hand;
            picFeedback.Click += new EventHandler((object sender, EventArgs e) => { ParentForm.GoTo(new Feedback.ucFeedback()); });
            pnlLayout.Controls.Add(picFeedback);
        }
        #endregion
        #region 调用
        public override void OnInit()
        {
            // The background painter on the shared parent form is replaced on entry, as the
            // history list page also does. This one draws the "Logo" bitmap at (45, 40).
            this.ParentForm.PaintBackgroundMethod = new IELTS.SkinControl.SkinForm.DelegatePaintBackground((e) =>
            {
                Graphics g = e.Graphics;
                Image img = this.ParentForm.GetBitmap("Logo");
                g.DrawImage(img, 45, 40, img.Width, img.Height);
            });
            //显示最近模考
            AchievementInfo info = Singleton<TestBLL>.Instance.GetLatelyTest();
            // With no latest test, the caption, divider, sign picture and text label are hidden
            // together. Otherwise all four are shown again, because OnInit can run more than once
            // on the same control.
            if (info == null)
            {
                lbLatest.Visible = false;
                pictureBox1.Visible = false;
                panel2.Visible = false;
                label3.Visible = false;
            }
            else
            {
                lbLatest.Visible = true;
                pictureBox1.Visible = true;
                panel2.Visible = true;
                label3.Visible = true;
                // Example: date 5 March, Book "C12", Test 1 gives "03/05  剑桥12-Test1". Every C in
                // Book is removed, not only a leading one.
                lbLatest.Text = info.Date.ToString("MM/dd") + "  剑桥" + info.Book.Replace("C", "") + "-Test" + info.Test;
            }
            // The go-back button is shared with other pages; the history list shows it. The home
            // page hides it each time it is initialized.
            this.ParentForm.btnGoBack.Visible = false;
            if (!isCreate)
            {
                this.Controls.Remove(picBanner);
            }
            // Clears the temporary test each time the home page is initialized, before base.OnInit
            // runs.
            Singleton<TestBLL>.Instance.DeleteTempTest();
            base.OnInit();
            isCreate = false;
        }
        #endregion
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
        #endregion
        #region 方法
        /// <summary>
        /// 按钮开始单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            Books.ucBooks uc = new Books.ucBooks();
            ParentForm.GoTo(uc);
        }
        #endregion
        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picExercise;
        private System.Windows.Forms.Panel btnStart;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbLatest;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlLayout;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox picBanner;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucHome));
            this.pnlLayout = new System.Windows.Forms.Panel();
            this.btnStart = new System.Windows.Forms.Panel();
            this.lbLatest = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.picExercise = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.picBanner = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pnlLayout.SuspendLayout();
            this.btnStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExercise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayout
            // 
            this.pnlLayout.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlLayout.Controls.Add(this.btnStart);
            this.pnlLayout.Controls.Add(this.label5);
            this.pnlLayout.Controls.Add(this.picExercise);
            this.pnlLayout.Controls.Add(this.label4);
            this.pnlLayout.Location = new System.Drawing.Point(212, 100);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new System.Drawing.Size(846, 548);
            this.pnlLayout.TabIndex = 6;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnStart.BackgroundImage = Resource.Testing;
            this.btnStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnStart.Controls.Add(this.lbLatest);
            this.btnStart.Controls.Add(this.panel2);
            this.btnStart.Controls.Add(this.label3);
            this.btnStart.Controls.Add(this.pictureBox1);
            this.btnStart.Location = new System.Drawing.Point(3, 0);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(304, 516);
            this.btnStart.TabIndex = 5;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lbLatest
            // 
            this.lbLatest.AutoSize = true;
            this.lbLatest.BackColor = System.Drawing.Color.FromArgb(59, 56, 48);
            this.lbLatest.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbLatest.ForeColor = System.Drawing.Color.FromArgb(145, 133, 88);
            this.lbLatest.Location = new System.Drawing.Point(69, 465);
            this.lbLatest.Name = "lbLatest";
            this.lbLatest.Size = new System.Drawing.Size(0, 23);
            this.lbLatest.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(145, 133, 88);
            this.panel2.Location = new System.Drawing.Point(75, 450);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(150, 1);
            this.panel2.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(59, 56, 48);
            this.label3.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(145, 133, 88);
            this.label3.Location = new System.Drawing.Point(104, 414);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 27);
            this.label3.TabIndex = 1;
            this.label3.Text = "近期模考";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.Sign;
            this.pictureBox1.Location = new System.Drawing.Point(23, 272);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(256, 238);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(162, 160, 154);
            this.label5.Location = new System.Drawing.Point(578, 416);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(247, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "正在紧锣密鼓的开发，敬请期待！";
            // 
            // picExercise
            // 
            this.picExercise.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picExercise.Image = Resource.Exercise;
            this.picExercise.Location = new System.Drawing.Point(539, 0);
            this.picExercise.Name = "picExercise";
            this.picExercise.Size = new System.Drawing.Size(301, 301);
            this.picExercise.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExercise.TabIndex = 1;
            this.picExercise.TabStop = false;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(162, 160, 154);
            this.label4.Location = new System.Drawing.Point(578, 388);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(231, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "题型练习即将上线，程序员大大";
            // 
            // picBanner
            // 
            this.picBanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picBanner.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBanner.Image = ((System.Drawing.Image)(resources.GetObject("picBanner.Image")));
            this.picBanner.Location = new System.Drawing.Point(931, 537);
            this.picBanner.Name = "picBanner";
            this.picBanner.Size = new System.Drawing.Size(347, 155);
            this.picBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBanner.TabIndex = 6;
            this.picBanner.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(1170, 581);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(67, 67);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            // 
            // ucHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picBanner);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pnlLayout);
            this.Name = "ucHome";
            this.Size = new System.Drawing.Size(1280, 680);
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            this.btnStart.ResumeLayout(false);
            this.btnStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExercise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
