using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IELTS.SkinControl.Example
{
    /// <summary>
    /// 示例窗体：渐变背景、水印文本框、左侧选项卡、OnDraw 面板和缩略图
    /// </summary>
    public class frmExample : Form
    {
        public frmExample()
        {
            InitializeComponent();
            Rectangle rect = this.ClientRectangle;
            using (GraphicsPath path = GdiHelper.CreatePath(rect, 8, RoundStyle.All, true))
            using (Region region = new Region(path))
            {
                this.BackgroundImage = GdiHelper.DrawBackImage(rect, region, path, Color.SteelBlue, Color.White, Color.LightSteelBlue, LinearGradientMode.Vertical);
            }
            this.picThumb.Image = GdiHelper.GetThumImage(this.BackgroundImage, 100);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            GdiHelper.Aero(this);
        }

        private void InitializeComponent()
        {
            this.txtName = new IELTS.SkinControl.SkinTextBox();
            this.pnlTitle = new IELTS.SkinControl.Example.ExamplePanel();
            this.tabPages = new IELTS.SkinControl.SkinTabSlider();
            this.tabFirst = new System.Windows.Forms.TabPage();
            this.tabSecond = new System.Windows.Forms.TabPage();
            this.picThumb = new System.Windows.Forms.PictureBox();
            this.tabPages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picThumb)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(20, 20);
            this.txtName.Name = "txtName";
            this.txtName.WaterText = "请输入用户名";
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(150, 20);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(250, 30);
            this.pnlTitle.Text = "SkinPanel 在 OnDraw 中绘制的文字";
            // 
            // tabPages
            // 
            this.tabPages.Controls.Add(this.tabFirst);
            this.tabPages.Controls.Add(this.tabSecond);
            this.tabPages.Location = new System.Drawing.Point(20, 70);
            this.tabPages.Name = "tabPages";
            this.tabPages.SelectedIndex = 0;
            this.tabPages.Size = new System.Drawing.Size(250, 150);
            // 
            // tabFirst
            // 
            this.tabFirst.Name = "tabFirst";
            this.tabFirst.Text = "第一页";
            // 
            // tabSecond
            // 
            this.tabSecond.Name = "tabSecond";
            this.tabSecond.Text = "第二页";
            // 
            // picThumb
            // 
            this.picThumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picThumb.Location = new System.Drawing.Point(290, 70);
            this.picThumb.Name = "picThumb";
            this.picThumb.Size = new System.Drawing.Size(110, 80);
            this.picThumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // frmExample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 240);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.tabPages);
            this.Controls.Add(this.picThumb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmExample";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "皮肤控件示例";
            this.tabPages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picThumb)).EndInit();
            this.ResumeLayout(false);
        }

        private IELTS.SkinControl.SkinTextBox txtName;
        private IELTS.SkinControl.Example.ExamplePanel pnlTitle;
        private IELTS.SkinControl.SkinTabSlider tabPages;
        private System.Windows.Forms.TabPage tabFirst;
        private System.Windows.Forms.TabPage tabSecond;
        private System.Windows.Forms.PictureBox picThumb;
    }

    /// <summary>
    /// 在 OnDraw 中绘制自身文字的面板
    /// </summary>
    public class ExamplePanel : SkinPanel
    {
        protected override void OnDraw()
        {
            this.DrawText(this.Text, 9f, FontStyle.Bold, Brushes.SteelBlue, new Point(5, 8));
        }
    }
}
