/*
 * Wraps a borderless BaseTextBox inside a padded outer control, so the outer control's area forms
 * a margin around the text. Each style property is kept in a field, and every setter saves its
 * value and then calls DrawBackground. The inner box exists only once OnCreateControl has run.
 * Settings made before that are only stored and are copied across when the inner box is built.
 * Later changes to the hint are pushed to the inner box, which then repaints. Only WaterText and
 * WaterColor reach the inner box; the other style values stay on this control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace IELTS.SkinControl
{
    /// <summary>
    /// Outer control that pads a borderless inner text box, hands it the hint text to paint, and
    /// keeps the border settings around it.
    /// </summary>
    public class SkinTextBox : System.Windows.Forms.Control
    {
        string _WaterText = string.Empty;
        [Category("样式"), Description("水印文字")]
        public string WaterText
        {
            get { return _WaterText; }
            set
            {
                _WaterText = value;
                DrawBackground();
            }
        }

        Color _WaterColor = Color.FromArgb(127, 127, 127);
        [Category("样式"), Description("水印的颜色")]
        public Color WaterColor
        {
            get { return _WaterColor; }
            set
            {
                _WaterColor = value;
                DrawBackground();
            }
        }

        Color _BorderColor = Color.FromArgb(127, 127, 127);
        [Category("样式"), Description("边框颜色")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;
                DrawBackground();
            }
        }

        bool _TopBorder = true;
        [Category("样式"), Description("上边框")]
        public bool TopBorder
        {
            get { return _TopBorder; }
            set
            {
                _TopBorder = value;
                DrawBackground();
            }
        }

        bool _BottomBorder = true;
        [Category("样式"), Description("下边框")]
        public bool BottomBorder
        {
            get { return _BottomBorder; }
            set
            {
                _BottomBorder = value;
                DrawBackground();
            }
        }

        bool _LeftBorder = true;
        [Category("样式"), Description("左边框")]
        public bool LeftBorder
        {
            get { return _LeftBorder; }
            set
            {
                _LeftBorder = value;
                DrawBackground();
            }
        }

        bool _RightBorder = true;
        [Category("样式"), Description("右边框")]
        public bool RightBorder
        {
            get { return _RightBorder; }
            set
            {
                _RightBorder = value;
                DrawBackground();
            }
        }

        RoundStyle _RoundStyle;
        [Category("样式"), Description("圆角样式")]
        public RoundStyle RoundStyle
        {
            get { return _RoundStyle; }
            set
            {
                _RoundStyle = value;
                DrawBackground();
            }
        }

        Color _HoverColor = SystemColors.Highlight;
        [Category("样式"), Description("鼠标经过时的颜色")]
        public Color HoverColor
        {
            get { return _HoverColor; }
            set
            {
                _HoverColor = value;
                DrawBackground();
            }
        }

        Color _FocusColor = SystemColors.Highlight;
        [Category("样式"), Description("获取焦点时的颜色")]
        public Color FocusColor
        {
            get { return _FocusColor; }
            set
            {
                _FocusColor = value;
                DrawBackground();
            }
        }

        /// <summary>
        /// Starts at 5 to match the DefaultValue(5) attribute, so the designer treats 5 as
        /// unchanged and does not write it to generated code. The setter stores whatever value it
        /// is given.
        /// </summary>
        int _Radius = 5;

        [Category("样式"), Description("圆角大小,1-10之间")]
        [DefaultValue(5)]
        public int Radius
        {
            get { return _Radius; }
            set
            {
                _Radius = value;
                DrawBackground();
            }
        }


        /// <summary>
        /// Declared with new to hide Control.Font, so only assignments made through a SkinTextBox
        /// reference run this setter and DrawBackground. Assigning through a plain Control
        /// reference goes straight to the base property.
        /// </summary>
        [Category("样式"), Description("用于显示控件中文本的字体")]
        new public System.Drawing.Font Font
        {
            set
            {
                base.Font = value;
                DrawBackground();
            }
            get { return base.Font; }
        }

        public SkinTextBox()
        {
            // Sets the grow-and-shrink sizing mode in the constructor, before the size is fixed in
            // OnCreateControl.
            SetAutoSizeMode(AutoSizeMode.GrowAndShrink);
        }

        /// <summary>
        /// Stays null until OnCreateControl runs. DrawBackground checks for null, so setters called
        /// earlier only store their values.
        /// </summary>
        BaseTextBox _TextBox;
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The inner box is built only on the first call, so its size is set once; its hint
            // follows WaterText and WaterColor.
            if (_TextBox == null)
            {
                _TextBox = new BaseTextBox();
                _TextBox.BorderStyle = BorderStyle.None;
                _TextBox.WaterText = this.WaterText;
                _TextBox.WaterColor = this.WaterColor;
                // Width is fixed at 100, and height is the font height plus 7. For example, a font
                // height of 12 gives a 100 x 19 box.
                _TextBox.Size = new Size(100, _TextBox.Font.Height + 7);
                _TextBox.Location = new System.Drawing.Point(5, 5);
                // Copies the inner box's back color so the padding around it looks like part of
                // the same field.
                this.BackColor = _TextBox.BackColor;
                // Adds 10 to each dimension, giving 5 pixels on every side to match the (5, 5)
                // location. For example, a 100 x 19 inner box gives a 110 x 29 outer control.
                this.Size = new Size(_TextBox.Size.Width + 10, _TextBox.Size.Height + 10);
            }
            this.Controls.Add(_TextBox);
        }

        #region 绘制边框
        private void DrawBorder()
        {

        }
        #endregion

        #region 绘制背景
        private void DrawBackground()
        {
            // The inner box paints the hint in its own paint cycle (BaseTextBox.WndProc), from its
            // own text and focus; it is handed the hint here and asked to repaint.
            if (_TextBox != null)
            {
                _TextBox.WaterText = this.WaterText;
                _TextBox.WaterColor = this.WaterColor;
                _TextBox.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// Entering and leaving only run the base Control handling, which raises the Enter and
        /// Leave events.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }
    }
}
