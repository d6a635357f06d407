/*
 * Shows a book shelf page that slides a wide ucBookList sideways to reveal a second page of books.
 * The list is added in OnCreateControl, and OnSizeChanged keeps it twice as wide as the visible
 * area. The next and previous buttons animate it one form width left or back to x 0, swapping
 * which button is shown. OnInit needs the control hosted in its form: it makes the form's back
 * button a home button, installs a header painter and loads each book's completion percentage into
 * the list. Clicking a book opens a ucTestList for that book through the parent form's GoTo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess;
using IELTS.SkinControl;
using IELTS.UI.Tests;
namespace IELTS.UI.Books
{
    public partial class ucBooks : BaseControl
    {
        /// <summary>
        /// Header strips, one for the normal window state and one for every other state; each is
        /// drawn once on first paint and reused afterwards.
        /// </summary>
        Bitmap _NormalTop;
        Bitmap _MaxTop;
        PictureBox picLogo = new PictureBox();
        SkinLabelView lbTitle = new SkinLabelView();
        SkinLabelView lbDescription = new SkinLabelView();
        /// <summary>
        /// The paged list; it has no designer entry and is placed at runtime in OnCreateControl.
        /// </summary>
        ucBookList books = new ucBookList();

        public ucBooks()
            : base()
        {
            InitializeComponent();
            // Button visibility tracks which half of the list is showing; at start the list sits
            // at x 0, so only "next" is offered.
            this.btnPer.Visible = false;
            this.btnNext.Visible = true;

        }

        /// <summary>
        /// Enables double-buffered user painting with full redraw on resize, and turns off
        /// automatic scaling.
        /// </summary>
        void SetStyles()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            this.AutoScaleMode = AutoScaleMode.None;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // The origin defines page one; the paging handlers change only the X coordinate from
            // here.
            books.Location = new System.Drawing.Point(0, 0);
            books.ItemClick += new EventHandler<ItemEventArgs>(books_ItemClick);
            this.Controls.Add(books);           
        }

        void books_ItemClick(object sender, ItemEventArgs e)
        {
            ucTestList test = new ucTestList(e.Book);
            this.ParentForm.GoTo(test);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Each step moves 70% of the distance still left, so the slide starts fast and slows
            // down. For a 1280-wide form the steps are 896, 269, 80, 24, 8 and 2 (Convert.ToInt32
            // rounds halves to even), leaving 1 and ending the loop.
            int sumOffset = this.ParentForm.Width;
            while (sumOffset > 1)
            {
                int offset = Convert.ToInt32(sumOffset * 0.7);
                int newPosition = books.Location.X - offset;
                books.Location = new System.Drawing.Point(newPosition, 0);

                sumOffset = sumOffset - offset;
                // Lets the form repaint between steps so each position is seen; without it only
                // the final position would appear.
                Application.DoEvents();
            }

            // The eased steps stop with up to one pixel left, so the list is snapped exactly one
            // form width to the left.
            books.Location = new System.Drawing.Point(this.ParentForm.Width * -1, 0);

            this.btnPer.Visible = true;
            this.btnNext.Visible = false;
        }

        private void btnPer_Click(object sender, EventArgs e)
        {
            // The distance back is however far the list currently sits left of 0, so this undoes
            // the last slide even if the form width has changed since.
            int sumOffset = -books.Location.X;
            while (sumOffset > 1)
            {
                int offset = Convert.ToInt32(sumOffset * 0.7);
                int newPosition = books.Location.X + offset;
                books.Location = new System.Drawing.Point(newPosition, 0);

                sumOffset = sumOffset - offset;
                Application.DoEvents();
            }

            // Snaps away the leftover pixel so page one lines up at the origin.
            books.Location = new System.Drawing.Point(0, 0);

            this.btnPer.Visible = false;
            this.btnNext.Visible = true;
        }

        //部答屏幕放大或者缩小的时候
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The list is twice the available width, one half per page. In the normal state it
            // follows the form, e.g. 1280x720 gives 2560x600. Otherwise the primary screen's
            // working area is used, and 120 pixels of height are left for the header and footer.
            Size size = new Size(this.Width * 2, this.Height);
            if (this.ParentForm != null)
            {
                Size screen = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;
                if (this.ParentForm.WindowState == FormWindowState.Normal)
                {
                    size = new Size((this.ParentForm.Width) * 2, this.ParentForm.Height - 120);
                }
                else
                {
                    size = new Size(screen.Width * 2, screen.Height - 120);
                }
            }
            if (books.Size != size)
            {
                books.Size = size;
            }

        }

        //初始化
        public override void OnInit()
        {
            base.OnInit();
            // Reconfigures the shared back button of the parent form as a home button anchored at
            // the bottom left.
            this.ParentForm.btnGoBack.Visible = true;
            this.ParentForm.btnGoBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ParentForm.btnGoBack.BackColor = SystemColors.Control;
            this.ParentForm.btnGoBack.DownImage = Resource.home_normal;
            this.ParentForm.btnGoBack.HightImage = Resource.home_highlight;
            this.ParentForm.btnGoBack.Image = null;
            // Placed 80 pixels above the form's bottom edge; the bottom anchor keeps that gap when
            // the form resizes.
            this.ParentForm.btnGoBack.Location = new System.Drawing.Point(60, this.ParentForm.Height - 80);
            this.ParentForm.btnGoBack.Name = "btnHome";
            this.ParentForm.btnGoBack.NormalImage = Resource.home_normal;
            this.ParentForm.btnGoBack.Size = new System.Drawing.Size(38, 33);
            this.ParentForm.btnGoBack.Tip = "返回首页";


            // The form calls this to paint its background. It builds the matching header bitmap on
            // first use and then only copies it.
            this.ParentForm.PaintBackgroundMethod = (PaintEventArgs e) =>
            {
                if (this.ParentForm.WindowState == FormWindowState.Normal)
                {
                    if (_NormalTop == null)
                    {
                        _NormalTop = new Bitmap(1280, 100);
                        using (Graphics g = Graphics.FromImage(_NormalTop))
                        {

                            Image img = this.ParentForm.GetBitmap("min_logo");
                            g.DrawImage(img, 20, 10, img.Width, img.Height);


                            using (Font headerFont = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel, 134))
                            using (Font font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel, 134))
                            using (Brush backColor = new SolidBrush(Color.FromArgb(186, 186, 186)))
                            {
                                g.DrawString("《剑桥雅思全真试题》", headerFont, backColor, new PointF(50, 50));
                                // Wraps the description to the form width minus 280. The first
                                // line is drawn at (230, 55), beside the heading, and any later
                                // line at (50, 80).
                                List<string> list = Helper.StringToLines("是现行剑桥雅思系列教材中深受考生欢迎的雅思备考必备之选。本题库包含有剑桥雅思5-9中所有全真试题，考生可透过本题库了解真实雅思考试的题型设计、难度对比、考点设计、命题思路和规律等。", font, this.ParentForm.Width - 280);
                                for (int k = 0; k < list.Count; k++)
                                {
                                    if (k == 0)
                                    {
                                        g.DrawString(list[k], font, backColor, new PointF(230, 55));
                                    }
                                    else
                                    {
                                        g.DrawString(list[k], font, backColor, new PointF(50, 80));
                                    }
                                }

                            }
                        }
                    }
                    e.Graphics.DrawImage(_NormalTop, new Point(0, 0));
                }
                else
                {
                    if (_MaxTop == null)
                    {
                        // Width is taken from the form at the moment of first paint outside the
                        // normal state.
                        _MaxTop = new Bitmap(this.ParentForm.Width, 100);
                        using (Graphics g = Graphics.FromImage(_MaxTop))
                        {

                            Image img = this.ParentForm.GetBitmap("min_logo");
                            g.DrawImage(img, 20, 10, img.Width, img.Height);


                            using (Font headerFont = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel, 134))
                            using (Font font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel, 134))
                            using (Brush backColor = new SolidBrush(Color.FromArgb(186, 186, 186)))
                            {
                                g.DrawString("《剑桥雅思全真试题》", headerFont, backColor, new PointF(50, 50));
                                // When maximized the description is drawn as one line; any other
                                // non-normal state wraps it as in the normal branch.
                                if (this.ParentForm.WindowState == FormWindowState.Maximized)
                                {
                                    g.DrawString("是现行剑桥雅思系列教材中深受考生欢迎的雅思备考必备之选。本题库包含有剑桥雅思5-9中所有全真试题，考生可透过本题库了解真实雅思考试的题型设计、难度对比、考点设计、命题思路和规律等。", font, backColor, new PointF(230, 55));
                                }
                                else
                                {
                                    List<string> list = Helper.StringToLines("是现行剑桥雅思系列教材中深受考生欢迎的雅思备考必备之选。本题库包含有剑桥雅思5-9中所有全真试题，考生可透过本题库了解真实雅思考试的题型设计、难度对比、考点设计、命题思路和规律等。", font, this.ParentForm.Width - 280);
                                    for (int k = 0; k < list.Count; k++)
                                    {
                                        if (k == 0)
                                        {
                                            g.DrawString(list[k], font, backColor, new PointF(230, 55));
                                        }
                                        else
                                        {
                                            g.DrawString(list[k], font, backColor, new PointF(50, 80));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    e.Graphics.DrawImage(_MaxTop, new Point(0, 0));
                }
            };


            // Asks the data layer for each book's completion from book 9 down to book 4. The key
            // is "C" plus the number, e.g. "C9", while the list is addressed by the bare number.
            for (int i = 9; i >= 4; i--)
            {
                string bookName = i.ToString();

                string percent = Singleton<TestBLL>.Instance.CompletePercent("C" + bookName);
                books.SetPerByBookName(bookName, percent);
            }


        }
    }
}
