/*
 * Shows a multiline text box inside a frame: the control's own background colour forms the border,
 * and the inner TextBox is inset by BorderWidth on every side. BorderColor and Text pass straight
 * through to the control's BackColor and the inner box's text. DrawControl redoes the layout when
 * the control is first created and each time BorderWidth is set. Edits in the inner box are raised
 * again as this control's TextChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Common
{
    public partial class ucTextView : UserControl
    {
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("边框颜色"), Category("样式")]
        public Color BorderColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }
        private int _BorderWidth = 1;
        /// <summary>
        /// 边框宽度
        /// </summary>
        [Description("边框宽度"), Category("样式")]
        public int BorderWidth
        {
            get { return _BorderWidth; }
            set
            {
                _BorderWidth = value;
                // Layout is redone at once. For example, a 565x224 control with width 3 places the
                // box at (3,3) with size 559x218.
                this.DrawControl();
            }
        }

        [Description("文本"), Category("样式")]
        public override string Text
        {
            get => txt.Text;
            set { txt.Text = value; }
        }

        public ucTextView()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.DrawControl();
        }

        private void DrawControl()
        {
            // Font and ForeColor are copied only here, so later changes to them reach the inner
            // box only on the next layout pass.
            txt.Font = this.Font;
            txt.ForeColor = this.ForeColor;
            int x = this.BorderWidth;
            int y = this.BorderWidth;
            int w = this.Width - this.BorderWidth * 2;
            int h = this.Height - this.BorderWidth * 2;
            txt.Location = new Point(x, y);
            txt.Width = w;
            txt.Height = h;
            txt.Multiline = true;
            this.Controls.Add(txt);
        }

        public event EventHandler TextChanged;
        private void txt_TextChanged(object sender, EventArgs e)
        {
            // The event is raised only when handlers are attached, and this control is the sender
            // instead of the inner box.
            if (TextChanged != null)
                TextChanged(this, new EventArgs());
        }
    }
}
