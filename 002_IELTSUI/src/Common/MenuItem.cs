/*
 * Provides a flat, transparent menu button that switches between a normal and a highlighted look,
 * made of an image, a text colour and an optional arrow picture. An item is highlighted while the
 * pointer is over it or while it is focused. A mouse press on an unfocused item with IsDown set
 * notifies its ParentMenu first and then marks the item focused. The item then keeps the highlight
 * until Focused is set to false or NoFocus is called. HighStatus and NormalStatus apply the two
 * looks, and IsArrow controls a child PictureBox that is placed after the text when the control is
 * created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Common
{
    public class MenuItem : Button
    {
        /// <summary>
        /// The item is docked to the top of its container with a fixed 224x46 size. The flat style,
        /// zero border and transparent hover and press colours leave all visual feedback to
        /// HighStatus and NormalStatus.
        /// </summary>
        public MenuItem()
        {
            this.BackColor = System.Drawing.Color.Transparent;
            this.Dock = DockStyle.Top;
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

            this.ForeColor = System.Drawing.Color.FromArgb(53, 50, 44);
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = new System.Drawing.Size(224, 46);
            this.Name = "btnListening";
            this.UseVisualStyleBackColor = false;
        }
        /// <summary>
        /// These are the defaults for the two text colours. The constructor's ForeColor equals
        /// _NormalColor, so a new item starts in the normal look.
        /// </summary>
        Color _NormalColor = Color.FromArgb(53, 50, 44);
        Color _HighlightColor = Color.FromArgb(207, 194, 158);

        /// <summary>
        /// The arrow picture is created with the item but only becomes a child control when IsArrow
        /// is set to true.
        /// </summary>
        PictureBox PicArrow = new PictureBox();

        #region 属性
        [Description("图像按钮"), Category("样式")]
        public Image NormalImage
        {
            get
            {
                return _NormalImage;
            }

            set
            {
                // The image goes straight to base.Image whatever the focus state, so setting it on
                // a focused item shows the normal image until the next status change.
                _NormalImage = value;
                base.Image = _NormalImage;
            }
        }
        Image _NormalImage;
        [Description("图像按钮"), Category("样式")]
        public Image HightImage
        {
            get
            {
                return _HightImage;
            }

            set
            {
                _HightImage = value;
                // Unlike NormalImage, this picks the image that matches the current focus state.
                base.Image = _Focused ? _HightImage : _NormalImage;
            }
        }
        Image _HightImage;
        [Description("箭头"), Category("样式")]
        public Image ArrowNormal
        {
            get
            {
                return _ArrowNormal;
            }

            set
            {
                _ArrowNormal = value;
                // While the arrow is hidden the value is only stored; IsArrow and NormalStatus
                // pick it up later.
                if (_IsArrow)
                {
                    PicArrow.Image = value;
                }
            }
        }
        Image _ArrowNormal;
        [Description("箭头"), Category("样式")]
        public Image ArrowHighlight { get; set; }
        private bool _IsArrow;
        [Description("是否显示箭头"), Category("样式")]
        public bool IsArrow
        {
            get
            {
                return _IsArrow;
            }
            set
            {
                _IsArrow = value;
                if (value)
                {
                    // Adding only when there are no child controls stops repeated true assignments
                    // from adding the picture twice. Setting false clears every child control, not
                    // only the arrow.
                    if (this.Controls.Count == 0)
                    {
                        PicArrow.BackColor = Color.Transparent;
                        PicArrow.SizeMode = PictureBoxSizeMode.AutoSize;
                        PicArrow.Location = new Point(155, 20);
                        PicArrow.Image = ArrowNormal;
                        this.Controls.Add(PicArrow);
                    }
                }
                else
                {
                    this.Controls.Clear();
                }
            }
        }
        [Description("默认字体颜色"), Category("样式")]
        public Color NormalColor
        {
            get
            {
                return _NormalColor;
            }
            set
            {
                _NormalColor = value;
                // The colour is applied at once, whereas a new HighlightColor takes effect only on
                // the next HighStatus call.
                this.ForeColor = _NormalColor;
            }
        }
        [Description("高亮字体颜色"), Category("样式")]
        public Color HighlightColor { get { return _HighlightColor; } set { _HighlightColor = value; } }

        private bool _Focused;

        [Browsable(true),
            EditorBrowsable(EditorBrowsableState.Always),
            Description("焦点信息"),
            Category("样式")]
        public bool Focused
        {
            get { return _Focused; }
            set {
                // Setting the flag from code repaints the item but, unlike a mouse press, does not
                // notify ParentMenu.
                _Focused = value;
                if (_Focused)
                {
                    HighStatus();
                }
                else
                {
                    NormalStatus();
                }
            }
        }

        /// <summary>
        /// When false, a mouse press neither notifies ParentMenu nor focuses the item, but hover
        /// highlighting still works.
        /// </summary>
        private bool _IsDown = true;
        [Browsable(true),
            EditorBrowsable(EditorBrowsableState.Always),
            Description("是否启用点击事件"),
            Category("样式")]
        public bool IsDown
        {
            get { return _IsDown; }
            set { _IsDown = value; }
        }

        /// <summary>
        /// This hides Button.Image from the designer. The drawn image is always set through
        /// base.Image, so assigning this property only stores a value.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new Image Image { get; set; }

        /// <summary>
        /// 父菜单
        /// </summary>
        public ucMenu ParentMenu { get; set; }

        #endregion

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            using (var g = this.CreateGraphics())
            {
                // The arrow is placed 10 pixels past the right end of the text, assuming the text
                // is centred. With the 224-pixel width and text measuring 81.6 pixels, the cast
                // gives 81, integer division halves it to 40, and x = 112 + 40 + 10 = 162, with y
                // staying at 20.
                int centerWidth = (int)g.MeasureString(this.Text, this.Font).Width / 2;
                PicArrow.Location = new Point((this.Width / 2) + centerWidth + 10, 20);
            }
            // This reapplies the highlighted look once the control exists, for an item that was
            // already marked focused.
            if (Focused)
            {
                HighStatus();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Pressing an item that is already focused does nothing beyond the base handling, so
            // ParentMenu hears only about a change of selection.
            if (!Focused && IsDown)
            {
                if (ParentMenu != null)
                {
                    // ParentMenu is told before this item sets its own Focused flag.
                    ParentMenu.OnItemClick(this);
                }
                Focused = true;
                HighStatus();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hover changes only unfocused items, so a focused item keeps its highlight when the
            // pointer enters or leaves.
            if (!Focused)
            {
                if (ParentMenu != null)
                {
                    ParentMenu.OnItemEnter(this);
                }
                HighStatus();
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (!Focused)
            {
                if (ParentMenu != null)
                {
                    ParentMenu.OnItemLeave(this);
                }
                NormalStatus();
            }
            base.OnMouseLeave(e);
        }

        void HighStatus()
        {
            base.Image = HightImage;
            this.ForeColor = HighlightColor;
            // The arrow image is swapped only while IsArrow is true; otherwise the arrow images
            // are just kept in their properties.
            if (IsArrow)
            {
                PicArrow.Image = ArrowHighlight;
            }
        }

        void NormalStatus()
        {
            base.Image = NormalImage;
            this.ForeColor = NormalColor;
            if (IsArrow)
            {
                PicArrow.Image = ArrowNormal;
            }
        }

        /// <summary>
        /// 设置为未选择状态
        /// </summary>
        public void NoFocus()
        {
            // This clears the selection from code; unlike a mouse press, ParentMenu is not
            // notified.
            Focused = false;
            NormalStatus();
        }
    }
}
