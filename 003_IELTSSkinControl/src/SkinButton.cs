/*
 * Turns a PictureBox into an image button that swaps its displayed image and text color for
 * normal, hover, pressed, focused and disabled states, then paints its own Text centred on top.
 * Property setters and the mouse, enable and creation overrides write straight to base.Image and
 * ForeColor, and each checks the Focused flag so that a focused button keeps its highlight.
 * OnCreateControl applies the starting state once the control is created. OnPaint draws the
 * disabled image when needed and then the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.SkinControl
{
    public class SkinButton : PictureBox
    {
        private Image _NormalImage = null;
        private string _Tip = string.Empty;
        /// <summary>
        /// Created on the first non-empty Tip and reused for later tips.
        /// </summary>
        private ToolTip toolTip = null;
        /// <summary>
        /// Default text colors for the normal and highlighted states.
        /// </summary>
        private Color _NormalColor = Color.FromArgb(63, 51, 39);
        private Color _HighColor = Color.FromArgb(251, 245, 222);
        private Color _DisableColor = SystemColors.ControlDark;
        [Category("样式")]
        [Description("按钮文本")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get
            {
                // Text is kept in _Text instead of the base property, so it appears only through
                // the drawing in OnPaint.
                return _Text;
            }
            set
            {
                _Text = value;
                // Repaints so that OnPaint draws the new text right away.
                this.Invalidate();
            }
        }

        [Description("文本字体")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("样式")]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // OnPaint reads Font both to measure and to draw the text, so a new font also
                // changes the centring.
                base.Font = value;
            }
        }

        [Category("样式")]
        [Description("文本颜色")]
        public Color NormalColor
        {
            get
            {
                return _NormalColor;
            }
            set
            {
                // Only stores the color. ForeColor takes it on the next state change, such as
                // mouse leave or a Focused assignment.
                _NormalColor = value;
            }
        }

        [Category("样式")]
        [Description("文本颜色")]
        public Color HighColor
        {
            get
            {
                return _HighColor;
            }
            set
            {
                _HighColor = value;
            }
        }

        [Description("文本颜色")]
        [Category("样式")]
        public Color DisableColor
        {
            get
            {
                return _DisableColor;
            }
            set
            {
                _DisableColor = value;
            }
        }

        [Description("图像按钮")]
        [Category("样式")]
        public Image NormalImage
        {
            get
            {
                return _NormalImage;
            }
            set
            {
                _NormalImage = value;
                // Also shown at once through base.Image, because the Image property below hides
                // the base one.
                base.Image = _NormalImage;
            }
        }

        [Category("样式")]
        [Description("图像按钮")]
        public Image HightImage { get; set; }

        [Category("样式")]
        [Description("图像按钮")]
        public Image DisableImage { get; set; }

        [Category("样式")]
        [Description("图像按钮")]
        public Image DownImage { get; set; }


        [Description("提示信息")]
        [Category("样式")]
        public string Tip
        {
            get
            {
                return _Tip;
            }
            set
            {
                _Tip = value;
                // A null or empty Tip skips SetToolTip, so any earlier tooltip text stays
                // attached.
                if (!string.IsNullOrEmpty(Tip))
                {
                    if (toolTip == null)
                    {
                        toolTip = new ToolTip();
                    }
                    toolTip.SetToolTip(this, Tip);
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Image Image
        {
            get;
            set;
        }

        [Description("焦点信息")]
        [Category("样式")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool Focused { get { return _Focused; } set { _Focused = value; if (Focused) { base.Image = HightImage; ForeColor = HighColor; } else { base.Image = NormalImage; ForeColor = NormalColor; } } }
        private bool _Focused = false;

        /// <summary>
        /// Hides the base BackColor. The value is only stored, and the real background stays
        /// transparent, as set in the constructor.
        /// </summary>
        public new Color BackColor { get; set; }

        private string _Text = "";
        private Font _Font = new Font("微软雅黑", 18, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        public SkinButton()
            : base()
        {
            // Zoom scales the images to the control's size while keeping their aspect ratio.
            this.BackgroundImageLayout = ImageLayout.Zoom;
            this.SizeMode = PictureBoxSizeMode.Zoom;

            base.BackColor = Color.Transparent;
            this.ForeColor = NormalColor;
            base.Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (this.Enabled)
            {
                if (Focused)
                {
                    base.Image = HightImage;
                    this.ForeColor = HighColor;
                }
                else
                {
                    base.Image = NormalImage;
                    this.ForeColor = NormalColor;
                }
            }
            else
            {
                // A disabled button with no DisableImage keeps whatever image was already set,
                // such as NormalImage from its setter.
                if (DisableImage != null)
                    base.Image = DisableImage;
            }
            // Clears any background image so that only the state image shows.
            this.BackgroundImage = null;
        }

        #region 重绘事件重写

        /// <summary>
        /// 鼠标放上事件
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // A focused button ignores hover and keeps its highlight.
            if (!Focused)
            {
                base.Image = HightImage;
                this.ForeColor = _HighColor;
            }
        }

        /// <summary>
        /// 鼠标移开事件
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!Focused)
            {
                base.Image = NormalImage;
                this.ForeColor = _NormalColor;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused)
            {
                // A press shows the highlight image but leaves the text color as it is.
                base.Image = HightImage;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!Focused)
            {
                // The release goes back to NormalImage even if the pointer is still over the
                // button. The hover image returns only on the next mouse enter.
                base.Image = NormalImage;
            }
        }

        /// <summary>
        /// 启动或者失效触发
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (this.Enabled)
            {
                if (Focused)
                {
                    // Gives keyboard focus to the parent control before the highlight is applied
                    // again.
                    this.Parent.Focus();
                    base.Image = HightImage;
                    this.ForeColor = HighColor;
                }
                else
                {
                    base.Image = NormalImage;
                    this.ForeColor = NormalColor;
                }
            }
            else
            {
                // Without a DisableImage, disabling changes neither the image nor the color.
                if (DisableImage != null)
                {
                    base.Image = DisableImage;
                    this.ForeColor = _DisableColor;
                }
            }
        }

        /// <summary>
        /// 重绘事件
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (!this.Enabled && DisableImage != null)
            {
                ForeColor = _DisableColor;
                // Stretches the whole DisableImage over the full client area, painted on top of
                // what the base drew.
                pe.Graphics.DrawImage(DisableImage, new Rectangle(0, 0, this.Width, this.Height), new Rectangle(0, 0, DisableImage.Width, DisableImage.Height), GraphicsUnit.Pixel);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                // Centring example: for a 200×60 button and text that measures 80×30, x =
                // (200−80)/2 = 60 and y = (60−30)/2 = 15.
                SizeF size = pe.Graphics.MeasureString(Text.Trim(), Font);
                float x = (this.Width - size.Width) / 2;
                float y = (this.Height - size.Height) / 2;
                // The brush uses the current state's ForeColor and is disposed after each draw.
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    pe.Graphics.DrawString(Text, Font, brush, new PointF(x, y));
                }
            }
        }

        #endregion
    }
}
