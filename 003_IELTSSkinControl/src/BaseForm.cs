/*
 * Builds a borderless layered window that frames a main form 5 pixels out on every side and keeps
 * in step with it. The constructor stores the main form, applies the designer layout, then Init
 * copies the main form's icon and text, sets position and size, and subscribes to its location,
 * visibility and size events. SetBits then paints the border image with per-pixel alpha, and
 * CanPenetrate lets mouse input fall through the window.
 */
namespace IELTS.SkinControl
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// BaseForm 基窗体类
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// The form being framed; every position, size and visibility change of this window is read
        /// from it.
        /// </summary>
        private Form Main;
        private IContainer components;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="main">主窗体</param>
        public BaseForm(Form main)
        {
            Main = main;
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初始化值
        /// </summary>
        private void Init()
        {
            Main.BringToFront();
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            // Moving 5 pixels up and left and adding 10 to each dimension leaves a 5-pixel band on
            // every side: a main form at (100, 100) sized 400 by 300 gets a frame at (95, 95)
            // sized 410 by 310.
            Location = new Point(Main.Location.X - 5, Main.Location.Y - 5);
            Icon = Main.Icon;
            ShowIcon = Main.ShowIcon;
            this.Size = new System.Drawing.Size(Main.Width + 10, Main.Height + 10);
            this.Text = Main.Text;
            Main.LocationChanged += new System.EventHandler(Main_LocationChanged);
            Main.VisibleChanged += new System.EventHandler(Main_VisibleChanged);
            Main.SizeChanged += new System.EventHandler(Main_SizeChanged);
            // SetBits reads Handle, which creates the native window with the layered style from
            // CreateParams, so that style exists before UpdateLayeredWindow is called.
            SetBits();
            CanPenetrate();
        }

        private void Main_SizeChanged(object sender, System.EventArgs e)
        {
            // The shadow is shown only in the normal state; minimized or maximized hides it. In the
            // normal state it takes the owner's new size, 10 pixels larger, and is drawn again.
            if (Main.WindowState != FormWindowState.Normal)
            {
                Visible = false;
            }
            else
            {
                Visible = true;
                this.Size = new System.Drawing.Size(Main.Width + 10, Main.Height + 10);
                SetBits();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                // 0x00080000 is WS_EX_LAYERED, which UpdateLayeredWindow in SetBits requires.
                param.ExStyle = param.ExStyle | 0x00080000;
                return param;
            }
        }

        private void Main_LocationChanged(object sender, System.EventArgs e)
        {
            Location = new Point(Main.Left - 5, Main.Top - 5);
        }

        private void Main_VisibleChanged(object sender, System.EventArgs e)
        {
            Visible = Main.Visible;
        }

        /// <summary>
        /// 使窗体可被鼠标穿透
        /// </summary>
        private void CanPenetrate()
        {
            int intExTemp = Win32.GetWindowLong(this.Handle, Win32.GWL_EXSTYLE);
            // Writes WS_EX_LAYERED plus WS_EX_TRANSPARENT (0x00000020) as the whole extended
            // style, so mouse input passes through to the windows underneath while layered drawing
            // keeps working.
            Win32.SetWindowLong(this.Handle, Win32.GWL_EXSTYLE, 0x00080020);
        }

        public void SetBits()
        {
            Bitmap bm = new Bitmap(this.Width + 10, this.Height + 10);
            // FromLTRB(20, 20, 20, 20) gives a rectangle whose Left, Top, Right and Bottom all
            // read 20. DrawRect uses these as 20-pixel margins when stretching the single-frame
            // border image (index 1 of 1).
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(20, 20, 20, 20);
            Graphics g = Graphics.FromImage(bm);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            GdiHelper.DrawRect(g, Resource.FormBorder, ClientRectangle, System.Drawing.Rectangle.FromLTRB(rect.X, rect.Y, rect.Width, rect.Height), 1, 1);
            g.Dispose();

            // A Bitmap built without a format argument is 32-bit ARGB, so it passes this check;
            // UpdateLayeredWindow with ULW_ALPHA needs that per-pixel alpha.
            if (!Image.IsCanonicalPixelFormat(bm.PixelFormat) || !Image.IsAlphaPixelFormat(bm.PixelFormat))
            {
                throw new ApplicationException("图片必须是32位带Alhpa通道的图片。");
            }

            IntPtr oldBits = IntPtr.Zero;
            IntPtr screenDC = Win32.GetDC(IntPtr.Zero);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr memDc = Win32.CreateCompatibleDC(screenDC);

            try
            {
                Win32.Point topLoc = new Win32.Point(Left, Top);
                Win32.Size bitMapSize = new Win32.Size(Width, Height);
                Win32.BLENDFUNCTION blendFunc = new Win32.BLENDFUNCTION();
                Win32.Point srcLoc = new Win32.Point(0, 0);

                // The GDI+ bitmap becomes a GDI bitmap and is selected into a screen-compatible
                // memory DC, the source UpdateLayeredWindow copies from.
                hBitmap = bm.GetHbitmap(Color.FromArgb(0));
                oldBits = Win32.SelectObject(memDc, hBitmap);

                blendFunc.BlendOp = Win32.AC_SRC_OVER;
                // Constant alpha 255 adds no extra fading; AC_SRC_ALPHA lets each pixel's own
                // alpha decide how much of the desktop shows through.
                blendFunc.SourceConstantAlpha = byte.Parse("255");
                blendFunc.AlphaFormat = Win32.AC_SRC_ALPHA;
                blendFunc.BlendFlags = 0;

                Win32.UpdateLayeredWindow(Handle, screenDC, ref topLoc, ref bitMapSize, memDc, ref srcLoc, 0, ref blendFunc, Win32.ULW_ALPHA);
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                {
                    // The old object is selected back before DeleteObject because GDI does not
                    // delete a bitmap still selected into a DC. Both DCs and the managed bitmap
                    // are then freed.
                    Win32.SelectObject(memDc, oldBits);
                    Win32.DeleteObject(hBitmap);
                }

                Win32.ReleaseDC(IntPtr.Zero, screenDC);
                Win32.DeleteDC(memDc);
                bm.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 461);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaseForm";
            this.Text = "BaseForm";
            this.ResumeLayout(false);
        }
    }
}
