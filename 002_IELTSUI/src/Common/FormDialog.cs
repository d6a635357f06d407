/*
 * Shows a borderless modal prompt whose message and button texts come from the constructor. Each
 * button sets DialogResult, which closes the form when it was shown with ShowDialog. On load the
 * form centers itself on its owner or, when there is none, on the earliest open form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Common
{
    /// <summary>
    /// 模态提示框：确定返回 DialogResult.OK，取消返回 DialogResult.Cancel
    /// </summary>
    public partial class FormDialog : Form
    {
        /// <summary>
        /// 两个按钮的提示框
        /// </summary>
        /// <param name="message">提示信息</param>
        /// <param name="okText">确定按钮文字</param>
        /// <param name="cancelText">取消按钮文字</param>
        public FormDialog(string message, string okText, string cancelText)
        {
            InitializeComponent();
            this.lbMessage.Text = message;
            this.btnOk.Text = okText;
            this.btnCancel.Text = cancelText;
        }

        /// <summary>
        /// 一个按钮的提示框
        /// </summary>
        /// <param name="message">提示信息</param>
        /// <param name="okText">按钮文字</param>
        /// <param name="fontSize">提示信息的字号</param>
        public FormDialog(string message, string okText, int fontSize)
            : this(message, okText, "")
        {
            // Replaces the designer's 14 pt font with the given size, keeping the same face and
            // charset.
            this.lbMessage.Font = new Font("微软雅黑", fontSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // 只留确定按钮，居中
            this.btnCancel.Visible = false;
            // With the 420 px client width and the 106 px button, this puts OK at x 157.
            this.btnOk.Left = (this.ClientSize.Width - this.btnOk.Width) / 2;
        }

        /// <summary>
        /// 居中于主窗体；ShowDialog() 没有指定 owner 时取最先打开的窗体
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no Owner set, this falls back to the earliest form that is still open.
            Form owner = this.Owner ?? Application.OpenForms[0];
            this.Location = new Point(owner.Left + (owner.Width - this.Width) / 2, owner.Top + (owner.Height - this.Height) / 2);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
