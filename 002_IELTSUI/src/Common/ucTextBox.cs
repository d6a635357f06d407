/*
 * Answer box for one question: a number label on the left and a text box inside a colored border
 * panel that fills the rest. SetLayout runs on every resize and whenever IsDouble changes. It
 * sizes the text box to the width left beside the label and places the border panel around it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IELTS.SkinControl;

namespace IELTS.UI.Common
{
    /// <summary>
    /// 一道题的答题框：左边题号，右边输入框
    /// </summary>
    public class ucTextBox : UserControl
    {
        private bool _IsDouble;

        public ucTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 题号
        /// </summary>
        public int AnswerNo
        {
            // Parses the label text, so text that is not a number makes Convert.ToInt32 throw
            // FormatException.
            get { return Convert.ToInt32(this.lbNo.Text); }
            set { this.lbNo.Text = value.ToString(); }
        }

        /// <summary>
        /// 答案
        /// </summary>
        public string Answer
        {
            get { return this.txtAnswer.Text; }
            set { this.txtAnswer.Text = value; }
        }

        /// <summary>
        /// 两行的答题框
        /// </summary>
        public bool IsDouble
        {
            get { return _IsDouble; }
            set
            {
                _IsDouble = value;
                // Multiline is set before SetLayout so that the text box can take the full height.
                this.txtAnswer.Multiline = value;
                this.SetLayout();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.SetLayout();
        }

        /// <summary>
        /// 输入框占题号右边的宽度；单行时按自身高度垂直居中，两行时占满整个高度
        /// </summary>
        private void SetLayout()
        {
            this.lbNo.Height = this.Height;
            // Leaves 4 px for the 2 px border on each side. With width 220 and a 45 px label the
            // box is 171 wide, matching the designer.
            this.txtAnswer.Width = this.Width - this.lbNo.Width - 4;
            if (this.IsDouble)
            {
                // A single-line box keeps whatever height it already has.
                this.txtAnswer.Height = this.Height - 4;
            }
            // At height 55 with a 27 px box, the panel sits at y 12 and is 31 high. Two lines give
            // y 0 and the full 55.
            this.pnlBorder.Bounds = new Rectangle(this.lbNo.Width, (this.Height - this.txtAnswer.Height - 4) / 2, this.Width - this.lbNo.Width, this.txtAnswer.Height + 4);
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
        private System.Windows.Forms.Label lbNo;
        private System.Windows.Forms.Panel pnlBorder;
        private BaseTextBox txtAnswer;

        private void InitializeComponent()
        {
            this.lbNo = new System.Windows.Forms.Label();
            this.pnlBorder = new System.Windows.Forms.Panel();
            this.txtAnswer = new BaseTextBox();
            this.pnlBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNo
            // 
            this.lbNo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbNo.ForeColor = System.Drawing.Color.FromArgb(53, 50, 44);
            this.lbNo.Location = new System.Drawing.Point(0, 0);
            this.lbNo.Name = "lbNo";
            this.lbNo.Size = new System.Drawing.Size(45, 55);
            this.lbNo.TabIndex = 0;
            this.lbNo.Text = "0";
            this.lbNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBorder
            // 
            this.pnlBorder.BackColor = System.Drawing.Color.FromArgb(204, 196, 175);
            this.pnlBorder.Controls.Add(this.txtAnswer);
            this.pnlBorder.Location = new System.Drawing.Point(45, 12);
            this.pnlBorder.Name = "pnlBorder";
            this.pnlBorder.Size = new System.Drawing.Size(175, 31);
            this.pnlBorder.TabIndex = 1;
            // 
            // txtAnswer
            // 
            this.txtAnswer.BackColor = System.Drawing.Color.White;
            this.txtAnswer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAnswer.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAnswer.Location = new System.Drawing.Point(2, 2);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new System.Drawing.Size(171, 27);
            this.txtAnswer.TabIndex = 0;
            // 
            // ucTextBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlBorder);
            this.Controls.Add(this.lbNo);
            this.Name = "ucTextBox";
            this.Size = new System.Drawing.Size(220, 55);
            this.pnlBorder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
