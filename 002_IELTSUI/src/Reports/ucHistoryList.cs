/*
 * Hosts the history table inside a scrolling panel and sets up the shared parent form for this
 * page. OnCreateControl creates the table and keeps its width 170 pixels below this control's
 * width. OnInit shows and styles the go-back button and installs a background painter that draws
 * the small logo and the history heading image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.Domain;
using IELTS.UI.Common;
using IELTS.SkinControl;
using System.Windows.Forms;
using IELTS.UI.Listening;
using IELTS.UI.Home;

namespace IELTS.UI.Reports
{
    public class ucHistoryList : IELTS.SkinControl.BaseControl
    {
        ucHistory ucHistory;
        #region 构造函数
        public ucHistoryList()
        {
            this.DoubleBuffered = true;
            InitializeComponent();

        }
        #endregion
        #region 重写方法
        #region 创建
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ucHistory = new ucHistory();
            this.ucHistory.Location = new System.Drawing.Point(0, 0);
            // At the default width 1280 this gives 1110. That equals panel2's width, which is
            // panel1's 1120 minus 5 pixels on each side, so only vertical scrolling is needed once
            // the table grows taller than 560.
            this.ucHistory.Width = this.Width - 170;
            this.panel2.Controls.Add(ucHistory);
            //设置返回方法
            this.ParentForm.GoBackMethod = new SkinForm.DelegateMethod(() => 
            {
                this.ParentForm.Controls.Remove(ucHistory);
                return true;
            });
            // Keeps the 170-pixel difference after resizes; the table then redraws itself from its
            // own size change.
            this.SizeChanged += new EventHandler((object s, EventArgs e) => 
            { 
                this.ucHistory.Width = this.Width - 170;
            });
        }
        #endregion
        #region 调用
        public override void OnInit()
        {
            base.OnInit();
            // The home page hides this shared button when it is initialized, so this page shows it
            // and repositions it 150 pixels from the form's right edge, anchored top-right.
            this.ParentForm.btnGoBack.Visible = true;
            this.ParentForm.btnGoBack.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.ParentForm.btnGoBack.BackColor = Color.Transparent;
            this.ParentForm.btnGoBack.NormalImage = Resource.PrePage_Highlight;
            this.ParentForm.btnGoBack.DownImage = Resource.PrePage_Normal;
            this.ParentForm.btnGoBack.HightImage = Resource.PrePage_Normal;
            this.ParentForm.btnGoBack.Image = Resource.Return_normal;
            this.ParentForm.btnGoBack.Location = new Point(ParentForm.Width - 150, 65);
            this.ParentForm.btnGoBack.Size = new Size(107, 18);
            this.ParentForm.btnGoBack.Tip = "返回上一页";
            this.ParentForm.PaintBackgroundMethod = new SkinForm.DelegatePaintBackground((e) =>
            {
                Graphics g = e.Graphics;
                Image img = this.ParentForm.GetBitmap("min_logo");
                g.DrawImage(img, 20, 10, img.Width, img.Height);
                img = Resource.HistoryReport;
                g.DrawImage(img, 40, 60, img.Width, img.Height);
            });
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
        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(204, 196, 175);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(80, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1120, 570);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Location = new System.Drawing.Point(5, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1110, 560);
            this.panel2.TabIndex = 0;
            // 
            // ucHistoryList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ucHistoryList";
            this.Size = new System.Drawing.Size(1280, 680);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }


}
