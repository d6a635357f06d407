/*
 * Shows one page at a time in a panel under a 120-pixel header and keeps a history of pages for
 * going back. GoTo can push the current page, then runs UnEventMethod and removes every non-SYSTEM
 * control from the form. It then resets the GoBackMethod, KeyUpHandler and PaintBackgroundMethod
 * hooks, puts the new page in the panel, calls its OnInit and repaints the background at once.
 * GoBack does the same with a page popped from the history, and a page left through either without
 * being kept is disposed. The back button goes through GoBackMethod, so the shown page can refuse
 * to leave, and each page's OnInit must set the hooks again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace IELTS.SkinControl
{
    /// <summary>
    /// 含页面跳转的窗体
    /// </summary>
    public class SkinForm : SkinMain
    {
        /// <summary>
        /// Consulted by the back button: when set, going back happens only if it returns true. GoTo
        /// and GoBack reset it to null, so the page now shown must set it again after each
        /// navigation.
        /// </summary>
        public DelegateMethod GoBackMethod;

        /// <summary>
        /// Called before the content changes in GoTo, GoBack and AddControlToContent. Its return
        /// value is ignored, and unlike the other hooks navigation does not reset it.
        /// </summary>
        public DelegateMethod UnEventMethod;

        
        /// <summary>
        /// Extra painting over the form background. Each navigation clears it first and later
        /// paints it into the forced repaint, so it is drawn at once only if something sets it
        /// again after the clearing, such as the new page's OnInit.
        /// </summary>
        public DelegatePaintBackground PaintBackgroundMethod;

        /// <summary>
        /// History of pages kept for going back. GoTo with isPre pushes the page being left, which
        /// is null when the panel held no BaseControl, and GoBack pops one entry per call.
        /// </summary>
        Stack<BaseControl> _StackList = new Stack<BaseControl>();

        Panel PnlContainer;
        public SkinButton btnGoBack;
        /// <summary>
        /// 构造
        /// </summary>
        public SkinForm()
        {
            this.DoubleBuffered = true;
            this.InitializeComponent();
            
        }

        /// <summary>
        /// The base background is painted first, then the current page's delegate draws over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (PaintBackgroundMethod != null)
            {
                PaintBackgroundMethod(e);
            }
        }

        /// <summary>
        /// 当前显示在面板上的控件
        /// </summary>
        protected BaseControl CurrentControl
        {
            get
            {
                // Only the panel's first child counts. The result is null when the panel is empty
                // or holds a control that is not a BaseControl, such as one put there by
                // AddControlToContent.
                if (PnlContainer.Controls.Count > 0)
                {
                    return PnlContainer.Controls[0] as BaseControl;
                }
                return null;
            }
        }

        /// <summary>
        /// 新页面
        /// </summary>
        /// <param name="ctl">将被显示的控件</param>
        public void GoTo(BaseControl ctl)
        {
            GoTo(ctl, true);
        }

        /// <summary>
        /// 新页面
        /// </summary>
        /// <param name="ctl">将被显示的控件</param>
        /// <param name="isPre">是否保存上个页面</param>
        public void GoTo(BaseControl ctl, bool isPre)
        {
            this.SuspendLayout();

            // Cleared before the page changes so the leaving page's painting is not drawn under
            // the new one.
            PaintBackgroundMethod = null;

            if (isPre)
            {
                // CurrentControl is read before the panel is cleared. The pushed page is kept
                // alive, not disposed, so GoBack can show it again.
                _StackList.Push(CurrentControl);
            }
            if (UnEventMethod != null)
            {
                UnEventMethod();
            }

            // Removes the controls placed directly on the form except SYSTEM-tagged ones, which
            // keeps the panel, the back button and the window buttons.
            ClearControl();
            // Each page must register its own back-button veto in OnInit, and its own Enter key
            // handler, so the page being left answers no more keys.
            GoBackMethod = null;
            KeyUpHandler = null;

            ctl.ParentForm = this;
            // The page fills the form below a 120-pixel header: a 1280 by 800 form gives a 1280 by
            // 680 page, the panel's own size.
            ctl.Size = new Size(this.Width, this.Height - 120);
            // A page that is not kept for going back is released.
            BaseControl old = isPre ? null : CurrentControl;
            // This must come after old is read, because CurrentControl looks at the panel. Clear
            // only detaches the page; the Dispose below is what releases it.
            PnlContainer.Controls.Clear();
            PnlContainer.Controls.Add(ctl);
            if (old != null)
            {
                old.Dispose();
            }
            // OnInit runs once the page has its ParentForm and sits in the panel, so it can
            // register its hooks on this form.
            ctl.OnInit();
            ctl.Focus();

            //强制重绘
            using (Graphics g = this.CreateGraphics())
            {
                // Paints the same background as SkinMain.OnPaintBackground straight away: the
                // image spans the form's width at its own height. The page's painting, if any was
                // registered, goes on top.
                g.Clear(Color.FromArgb(240, 240, 240));
                if (this.BackgroundImage != null)
                    g.DrawImage(this.BackgroundImage, new Rectangle(0, 0, this.Width, this.BackgroundImage.Height), new Rectangle(0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height), GraphicsUnit.Pixel);
                if (PaintBackgroundMethod != null)
                {
                    PaintBackgroundMethod(new PaintEventArgs(g, this.ClientRectangle));
                }

            }

            this.ResumeLayout();

        }

        /// <summary>
        /// 返回上一页
        /// </summary>
        public void GoBack()
        {
            this.SuspendLayout();

            PaintBackgroundMethod = null;

            // An empty history yields null, and then only the cleared background delegate changes.
            // A null pushed by an earlier GoTo is consumed the same way.
            BaseControl ctl = _StackList.Count > 0 ? _StackList.Pop() : null;

            if (ctl != null)
            {
                // The restored page is docked to fill the panel rather than given an explicit size
                // as in GoTo.
                ctl.Dock = DockStyle.Fill;

                if (UnEventMethod != null)
                {
                    UnEventMethod();
                }
                ClearControl();
                GoBackMethod = null;
                KeyUpHandler = null;

                // The page being left is not in the history any more, so it is released.
                BaseControl old = CurrentControl;
                PnlContainer.Controls.Clear();
                PnlContainer.Controls.Add(ctl);
                if (old != null)
                {
                    old.Dispose();
                }
                // As in GoTo, OnInit runs after the hooks were reset, so the restored page
                // registers them again.
                ctl.OnInit();
                ctl.Focus();


                //强制重绘
                using (Graphics g = this.CreateGraphics())
                {
                    g.Clear(Color.FromArgb(240, 240, 240));
                    if (this.BackgroundImage != null)
                        g.DrawImage(this.BackgroundImage, new Rectangle(0, 0, this.Width, this.BackgroundImage.Height), new Rectangle(0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height), GraphicsUnit.Pixel);
                    if (PaintBackgroundMethod != null)
                    {
                        PaintBackgroundMethod(new PaintEventArgs(g, this.ClientRectangle));
                    }

                }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// 清掉除了标签为SYSTEM之外的空间
        /// </summary>
        void ClearControl()
        {
            // Iterates from the end because each Remove shifts the later indexes down. A control
            // stays only if its Tag's text is exactly SYSTEM, so untagged controls are always
            // removed.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Control item = this.Controls[i];
                if (item.Tag == null || item.Tag.ToString() != "SYSTEM")
                {
                    this.Controls.Remove(item);
                }
            }
        }

        /// <summary>
        /// 把某个控件加到显示区域
        /// </summary>
        /// <param name="ctl"></param>
        public void AddControlToContent(Control ctl)
        {
            // Puts any control in the panel without touching the history, the hooks or disposal.
            // The control that was there is removed but not disposed.
            if (UnEventMethod != null)
            {
                UnEventMethod();
            }
            ctl.Dock = DockStyle.Fill;
            PnlContainer.Controls.Clear();
            PnlContainer.Controls.Add(ctl);
        }

        /// <summary>
        /// 移除显示在显示区域的控件 
        /// </summary>
        public void RemoveControlToContent()
        {
            // Removes the panel's content without disposing it or changing the history.
            PnlContainer.Controls.Clear();
        }

        /// <summary>
        /// 窗体大小变换
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Keeps the page at the form size minus the 120-pixel header. A content control that
            // is not a BaseControl is not resized.
            if (CurrentControl != null)
            {
                Size newSize = new Size(this.Width, this.Height - 120);
                if (CurrentControl.Size != newSize)
                {
                    CurrentControl.Size = newSize;
                }
            }
        }







        /// <summary>
        /// The panel sits at y 122 and is anchored to all four edges. The panel and the hidden back
        /// button are both tagged SYSTEM, so ClearControl never removes them.
        /// </summary>
        private void InitializeComponent()
        {
            this.PnlContainer = new System.Windows.Forms.Panel();
            this.btnGoBack = new SkinButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnGoBack)).BeginInit();
            this.SuspendLayout();

            // 
            // PnlContainer
            // 
            this.PnlContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PnlContainer.BackColor = System.Drawing.Color.Transparent;
            this.PnlContainer.Location = new System.Drawing.Point(0, 122);
            this.PnlContainer.Name = "PnlContainer";
            this.PnlContainer.Size = new System.Drawing.Size(1280, 680);
            this.PnlContainer.TabIndex = 13;
            this.PnlContainer.Tag = "SYSTEM";
            // 
            // btnGoBack
            // 
            this.btnGoBack.BackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGoBack.DisableColor = System.Drawing.SystemColors.ControlDark;
            this.btnGoBack.DisableImage = null;
            this.btnGoBack.DownImage = null;
            this.btnGoBack.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGoBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnGoBack.HighColor = System.Drawing.Color.Empty;
            this.btnGoBack.HightImage = null;
            this.btnGoBack.Image = null;
            this.btnGoBack.Location = new System.Drawing.Point(1139, 45);
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(51)))), ((int)(((byte)(39)))));
            this.btnGoBack.NormalImage = null;
            this.btnGoBack.Size = new System.Drawing.Size(100, 50);
            this.btnGoBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnGoBack.TabIndex = 15;
            this.btnGoBack.TabStop = false;
            this.btnGoBack.Tag = "SYSTEM";
            this.btnGoBack.Tip = "";
            this.btnGoBack.Visible = false;
            this.btnGoBack.Click += new System.EventHandler(btnGoBack_Click);
            
            // 
            // SkinForm
            //
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.btnGoBack);
            this.Controls.Add(this.PnlContainer);
            this.Name = "SkinForm";
            ((System.ComponentModel.ISupportInitialize)(this.btnGoBack)).EndInit();
            this.ResumeLayout(false);

        }


        private void btnGoBack_Click(object sender, EventArgs e)
        {
            // With a GoBackMethod registered the page can refuse: a false return keeps it shown.
            // With none, the click always goes back.
            if (GoBackMethod != null)
            {
                if (GoBackMethod())
                {
                    this.GoBack();
                }
            }
            else
            {
                this.GoBack();
            }
        }

        /// <summary>
        /// Point inside the pressed control where the left button went down.
        /// </summary>
        Point mouse_offset;
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            mouse_offset = e.Location;
        }

        private void pnlTop_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int newX, newY;
                // Moves the form by how far the pointer has travelled from the press point:
                // pressed at (10, 5) and now at (15, 5), the form shifts 5 pixels right. The
                // control moves with the form, so the pointer ends up at the press point again.
                newX = this.Location.X + (e.X - mouse_offset.X);
                newY = this.Location.Y + (e.Y - mouse_offset.Y);
                this.Location = new Point(newX, newY);
            }
        }

        private void pnlTop_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Returns null here; a subclass that holds images overrides it.
        /// </summary>
        public virtual Bitmap GetBitmap(string key)
        {
            return null;
        }
        /// <summary>
        /// 查找控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent">父控件</param>
        /// <param name="name"></param>
        /// <returns></returns>
        public T FindControl<T>(Control parent, string name) where T : Control
        {
            // Searches only the direct children of parent. The first match is returned only if it
            // is a T; otherwise the result is null.
            Control[] controls = parent.Controls.Find(name, false);

            if (controls != null && controls.Length > 0)
            {
                if (controls[0] is T)
                {
                    return controls[0] as T;
                }
            }

            return default(T);
        }

        #region 委托
        /// <summary>
        /// 页面离开
        /// </summary>
        /// <returns></returns>
        public delegate bool DelegateMethod();

        /// <summary>
        /// 绘制在大窗体上
        /// </summary>
        public delegate void DelegatePaintBackground(PaintEventArgs e);

        #endregion

    }
}
