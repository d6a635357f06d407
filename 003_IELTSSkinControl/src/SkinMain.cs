/*
 * Turns a Form into a borderless window with rounded corners, its own window buttons and dragging
 * by its surface. The constructor drops the border and clips the window to a rounded region.
 * OnCreateControl then records the background image, reshapes the region at the real size and,
 * through RestLayout, builds close, maximize and minimize buttons from the image properties
 * against the right edge. WndProc makes the client surface act as a caption, OnVisibleChanged
 * shows a companion BaseForm once, and OnFormClosing closes it. Key-ups are passed to
 * KeyUpHandler, which SkinForm resets on every page change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace IELTS.SkinControl
{
    /// <summary>
    /// 皮肤
    /// </summary>
    public class SkinMain : Form
    {
        #region WinCommon
        private const int WM_NCHITTEST = 0x0084;
        private const int HTCLIENT = 0x0001;
        private const int HTCAPTION = 0x0002;
        private const int HTLEFT = 10;
        private const int HTRIGHT = 11;
        private const int HTTOP = 12;
        private const int HTTOPLEFT = 13;
        private const int HTTOPRIGHT = 14;
        private const int HTBOTTOM = 15;
        private const int HTBOTTOMLEFT = 16;
        private const int HTBOTTOMRIGHT = 17;
        private const int WM_NCLBUTTONDBLCLK = 0x00A3;
        #endregion

        /// <summary>
        /// Companion form, created the first time this form becomes visible at run time and closed
        /// along with it.
        /// </summary>
        BaseForm skin = null;
        /// <summary>
        /// 构造
        /// </summary>
        public SkinMain()
        {
            // Goes through base because this class hides FormBorderStyle with a plain property
            // that would not change the window.
            base.FormBorderStyle = FormBorderStyle.None;
            this.SetStyles();

            this.StartPosition = FormStartPosition.CenterScreen;
            // KeyPreview lets the form see key events before the focused control, so OnKeyUp and
            // KeyUpHandler run whichever child has focus.
            this.KeyPreview = true;
            // Shapes the region from the ClientSize known at construction; OnCreateControl and the
            // SizeChanged handler reshape it later.
            this.DrawBackground();
        }

        #region GUI

        #region 处理最大化/最小化问题
        private void SetStyles()
        {
            this.DoubleBuffered = true;
            // AllPaintingInWmPaint keeps background painting inside the paint message, and
            // ResizeRedraw repaints the whole form on every resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            // With no autoscaling, the fixed pixel positions of the buttons and SkinForm's
            // 120-pixel header stay as written.
            this.AutoScaleMode = AutoScaleMode.None;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x000D:
                case 0x000E:
                case 0x0014:
                case 78:
                    base.WndProc(ref m);
                    break;
                case WM_NCHITTEST:
                    // DefWndProc computes the normal hit-test result. A hit on the client surface
                    // is then reported as the caption, so pressing anywhere on the form's own
                    // surface drags the window, while child controls answer their own hit-tests.
                    base.DefWndProc(ref m);
                    if (m.Result.ToInt32() == HTCLIENT)
                    {
                        // 标题栏  
                        m.Result = new IntPtr(HTCAPTION);
                    }
                    break;
                case WM_NCLBUTTONDBLCLK:

                    // A double-click on the caption area is passed on, and so toggles maximize,
                    // only when MaximizeBox is true; otherwise it is swallowed.
                    if (this.MaximizeBox)
                    {
                        base.WndProc(ref m);
                    }
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Read each time a window handle is created, so this extra style bit is set on
                // every handle the form gets.
                cp.Style |= 0x00020000;
                return cp;
            }
        }
        #region 外观

        #region 外形
        /// <summary>
        /// 圆角大小
        /// </summary>
        [DefaultValue(20)]
        [Category("样式"), Description("圆角大小")]
        public int Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                // A new radius reshapes the window region at once.
                _Radius = value;
                DrawBackground();
            }
        }

        private int _Radius = 20;
        #endregion

        /// <summary>
        /// 设置或获取窗体是否可以改变大小
        /// </summary>
        [Category("样式"), Description("设置或获取窗体是否可以改变大小")]
        [DefaultValue(true)]
        public bool CanResize { get; set; }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // The skin == null test allows at most one companion per form, and none is made in the
            // designer. The companion is shown with this form as its owner.
            if (this.Visible && this.DesignMode == false && skin == null)
            {
                this.skin = new BaseForm(this);
                skin.Show(this);
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // FormClosing handlers run here, after the Closing ones; a cancelled close leaves the
            // companion form and the window as they are.
            if (e.Cancel)
            {
                return;
            }
            if (skin != null)
            {
                skin.Close();
            }
            // Runs a 150-millisecond animation on this window's handle before the window goes
            // away.
            Win32.AnimateWindow(this.Handle, 150, 0x00090000);
        }
        /// <summary>
        /// 绘制
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Only the first BackgroundImage seen is kept; later creations do not overwrite it.
            if (_NomalBackImage == null)
            {
                _NomalBackImage = this.BackgroundImage;
            }

            // The region is reshaped now that the real size is known, and RestLayout adds the
            // window buttons from the image properties set so far.
            DrawBackground();
            RestLayout();
        }

        /// <summary>
        /// 皮肤背景
        /// </summary>
        /// <param name="e">画布</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // In the designer the default background painting is kept.
            if (this.DesignMode)
            {
                base.OnPaintBackground(e);
                return;
            }
            Graphics g = e.Graphics;
            g.Clear(Color.FromArgb(240, 240, 240));
            // The image is drawn at the form's full width and its own height: a 1000 by 120 image
            // on a 1280-wide form fills a 1280 by 120 strip, stretched only sideways. Below it the
            // cleared colour shows.
            if (this.BackgroundImage != null)
                g.DrawImage(this.BackgroundImage, new Rectangle(0, 0, this.Width, this.BackgroundImage.Height), new Rectangle(0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height), GraphicsUnit.Pixel);

        }

        /// <summary>
        /// 皮肤边框
        /// </summary>
        private void DrawBackground()
        {
            //用path对象构建裁剪边框路径
            // 方法参数决定如何裁剪对象
            Rectangle rect = new Rectangle(Point.Empty, ClientSize);
            // Rounded outline of the client rectangle with Radius-sized corners, built by
            // GdiHelper.CreatePath.
            System.Drawing.Drawing2D.GraphicsPath path = GdiHelper.CreatePath(rect, Radius, RoundStyle.All, true);
            Region region = new Region(path);
            // 增大路径范围，让边框的四个角不被剪掉
            path.Widen(Pens.White);// 这是关键
            // Widening by a one-pixel pen and taking the union adds a band around the outline, so
            // the edge pixels of the rounded corners fall inside the region instead of being cut
            // off.
            region.Union(path);
            path.Dispose();
            // Assigning Region clips the window itself; anything outside it is neither shown nor
            // given mouse input.
            this.Region = region;

        }

        /// <summary>
        /// 样式
        /// </summary>
        private void RestLayout()
        {
            // Each call creates a fresh set of three buttons, all tagged SYSTEM so that
            // SkinForm.ClearControl keeps them.
            SkinButton btnClose = new SkinButton();
            btnClose.Tag = "SYSTEM";
            btnClose.Tip = "关闭";
            btnClose.NormalImage = CloceNormal;
            btnClose.HightImage = CloceHighlight;
            btnClose.DownImage = CloceDown;
            btnClose.MouseUp += (sender, e) =>
            {
                this.Close();
            };

            SkinButton btnMax = new SkinButton();
            btnMax.Tag = "SYSTEM";
            btnMax.Tip = "最大化";
            btnMax.NormalImage = MaxNormal;
            btnMax.HightImage = MaxHighlight;
            btnMax.DownImage = MaxDown;
            // The tip and images are switched to match the state the click is about to set, before
            // WindowState changes.
            btnMax.MouseUp += (sender, e) =>
            {
                SuspendLayout();
                if (this.WindowState == FormWindowState.Maximized)
                {
                    btnMax.Tip = "最大化";
                    btnMax.NormalImage = MaxNormal;
                    btnMax.HightImage = MaxHighlight;
                    btnMax.DownImage = MaxDown;

                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    btnMax.Tip = "向下还原";
                    btnMax.NormalImage = RestoreNormal;
                    btnMax.HightImage = RestoreHighlight;
                    btnMax.DownImage = RestoreDown;

                    this.WindowState = FormWindowState.Maximized;
                }

                ResumeLayout();

            };

            SkinButton btnMini = new SkinButton();
            btnMini.Tag = "SYSTEM";
            btnMini.Tip = "最小化";
            btnMini.NormalImage = MinNormal;
            btnMini.HightImage = MinHighlight;
            btnMini.DownImage = MinDown;
            btnMini.MouseUp += (sender, e) =>
            {
                this.WindowState = FormWindowState.Minimized;

            };

            // Runs on every size change except minimizing. It keeps the buttons against the right
            // edge and brings the max button's images in line with the actual state, which also
            // covers maximizing by a caption double-click. It then reshapes the region.
            this.SizeChanged += (sender, e) =>
            {
                SuspendLayout();
                if (this.WindowState != FormWindowState.Minimized)
                {
                    if (_CloceNormal != null)
                    {
                        btnClose.Location = new Point(this.Width - this.CloceNormal.Width, -1);
                        if (this.MaximizeBox && MaxNormal != null)
                        {
                            btnMax.Location = new Point(btnClose.Location.X - MaxNormal.Width, -1);

                            if (this.WindowState == FormWindowState.Normal)
                            {
                                btnMax.Tip = "最大化";
                                btnMax.NormalImage = MaxNormal;
                                btnMax.HightImage = MaxHighlight;
                                btnMax.DownImage = MaxDown;
                            }
                            else if (this.WindowState == FormWindowState.Maximized)
                            {
                                btnMax.Tip = "向下还原";
                                btnMax.NormalImage = RestoreNormal;
                                btnMax.HightImage = RestoreHighlight;
                                btnMax.DownImage = RestoreDown;
                            }
                        }
                        if (this.MinimizeBox && MinNormal != null)
                        {
                            if (this.MaximizeBox && MaxNormal != null)
                            {
                                btnMini.Location = new Point(btnClose.Location.X - MaxNormal.Width - MinNormal.Width, -1);
                            }
                            else
                            {
                                btnMini.Location = new Point(btnClose.Location.X - MinNormal.Width, -1);
                            }
                        }
                    }
                    DrawBackground();
                }
                ResumeLayout();
            };

            // Buttons are laid from right to left starting at the right edge, at y -1. With a
            // 1280-wide form and 40-pixel-wide images, close sits at 1240, maximize at 1200 and
            // minimize at 1160. Close is added only when its normal image is set; the others also
            // need their box enabled.
            if (_CloceNormal != null)
            {
                btnClose.Location = new Point((this.Width - this.CloceNormal.Width), -1);
                btnClose.Size = this.CloceNormal.Size;
                this.Controls.Add(btnClose);
            }
            if (this.MaximizeBox && MaxNormal != null)
            {
                btnMax.Location = new Point(btnClose.Location.X - MaxNormal.Width, -1);
                btnMax.Size = this.MaxNormal.Size;
                this.Controls.Add(btnMax);
            }
            if (this.MinimizeBox && MinNormal != null)
            {
                if (this.MaximizeBox && MaxNormal != null)
                {
                    btnMini.Location = new Point(btnClose.Location.X - MaxNormal.Width - MinNormal.Width, -1);
                }
                else
                {
                    btnMini.Location = new Point(btnClose.Location.X - MinNormal.Width, -1);
                }
                btnMini.Size = this.MinNormal.Size;
                this.Controls.Add(btnMini);
            }
            // Raised above the form's other controls so that pages placed later do not cover them.
            btnClose.BringToFront();
            btnMax.BringToFront();
            btnMini.BringToFront();
        }


        /// <summary>
        /// 关闭按钮
        /// </summary>
        [Description("关闭按钮")]
        [Category("样式")]
        public Image CloceNormal
        {
            get
            {
                return this._CloceNormal;
            }
            // Only a non-null image re-runs the layout; setting null leaves the existing buttons
            // in place. Before the control is created, OnCreateControl lays the buttons out once.
            set
            {
                _CloceNormal = value;
                if (_CloceNormal != null && this.Created)
                    RestLayout();
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        [Description("关闭按钮")]
        [Category("样式")]
        public Image CloceHighlight { get; set; }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        [Description("关闭按钮")]
        [Category("样式")]
        public Image CloceDown { get; set; }

        /// <summary>
        /// 最大化按钮
        /// </summary>
        [Description("最大化按钮")]
        [Category("样式")]
        public Image MaxNormal
        {
            get
            {
                return this._MaxNormal;
            }
            set
            {
                _MaxNormal = value;
                // Same rule as CloceNormal: a null image or a form not yet created skips the
                // layout.
                if (_MaxNormal != null && this.Created)
                    RestLayout();
            }
        }

        /// <summary>
        /// 最大化按钮
        /// </summary>
        [Description("最大化按钮")]
        [Category("样式")]
        public Image MaxHighlight { get; set; }

        /// <summary>
        /// 最大化按钮
        /// </summary>
        [Description("最大化按钮")]
        [Category("样式")]
        public Image MaxDown { get; set; }

        /// <summary>
        /// 还原按钮
        /// </summary>
        [Description("还原按钮")]
        [Category("样式")]
        public Image RestoreNormal { get; set; }

        /// <summary>
        /// 还原按钮
        /// </summary>
        [Description("还原按钮")]
        [Category("样式")]
        public Image RestoreHighlight { get; set; }

        /// <summary>
        /// 还原按钮
        /// </summary>
        [Description("还原按钮")]
        [Category("样式")]
        public Image RestoreDown { get; set; }
        /// <summary>
        /// 最小化按钮
        /// </summary>
        [Description("最小化按钮")]
        [Category("样式")]
        public Image MinNormal
        {
            get
            {
                return this._MinNormal;
            }
            set
            {
                _MinNormal = value;
                // Unlike the other two image setters, a non-null image here also reshapes the
                // region, even before the form is created.
                if (_MinNormal != null)
                {
                    DrawBackground();
                    if (this.Created)
                        RestLayout();
                }
            }
        }

        /// <summary>
        /// 最小化按钮
        /// </summary>
        [Description("最小化按钮")]
        [Category("样式")]
        public Image MinHighlight { get; set; }

        /// <summary>
        /// 最小化按钮
        /// </summary>
        [Description("最小化按钮")]
        [Category("样式")]
        public Image MinDown { get; set; }
        #endregion
        #endregion

        private Image _CloceNormal;
        private Image _MaxNormal;
        private Image _MinNormal;
        private Image _NomalBackImage;

        /// <summary>
        /// Called after every key-up on the form, including those in child controls thanks to
        /// KeyPreview; SkinForm clears it on each page change.
        /// </summary>
        public KeyEventHandler KeyUpHandler;

        protected override void OnKeyUp(KeyEventArgs e)
        { 
            base.OnKeyUp(e);
            if (KeyUpHandler != null) KeyUpHandler(this, e);
        }

        /// <summary>
        /// Hides Form.FormBorderStyle with a plain stored property kept out of the designer.
        /// Setting it through a SkinMain reference changes nothing on the window, which keeps the
        /// borderless style set in the constructor.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FormBorderStyle FormBorderStyle { get; set; }

        /// <summary>
        /// Hidden the same way: a value set through a SkinMain reference is only stored and does
        /// not reach the form's real BackColor.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color BackColor { get; set; }
    }
}
