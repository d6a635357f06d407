/*
 * Builds a two-page shelf of six books, numbered 9 down to 4, each shown as a cover image above a
 * progress image, both loaded by name from resources. Hovering over either image swaps both to
 * their highlight versions. Clicking raises ItemClick with "C" plus the book number.
 * SetPerByBookName stores a percent in the progress image's Tag, which picks its resource, and
 * OnSizeChanged places each book by its index on one of two half-width pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.UI.Books
{
    /// <summary>
    /// 书架：剑桥9到4，每页三本，两页并排。每本书是封面和其下的完成进度图，鼠标经过时都换成高亮图。
    /// </summary>
    public class ucBookList : UserControl
    {
        /// <summary>
        /// 点击一本书，参数为存储的书名，如 "C9"
        /// </summary>
        public event EventHandler<ItemEventArgs> ItemClick;

        /// <summary>
        /// 封面，键为书号（"9"）
        /// </summary>
        Dictionary<string, PictureBox> _Covers = new Dictionary<string, PictureBox>();

        /// <summary>
        /// 进度图，键为书号，Tag 为百分数（"25"）
        /// </summary>
        Dictionary<string, PictureBox> _Percents = new Dictionary<string, PictureBox>();

        public ucBookList()
        {
            InitializeComponent();
            for (int i = 9; i >= 4; i--)
            {
                string book = i.ToString();
                PictureBox cover = new PictureBox();
                PictureBox percent = new PictureBox();
                // Tag holds the percent text used in the resource name, so every book starts with
                // the "0" progress image.
                percent.Tag = "0";
                foreach (PictureBox pic in new PictureBox[] { cover, percent })
                {
                    pic.BackColor = Color.Transparent;
                    pic.Cursor = Cursors.Hand;
                    pic.SizeMode = PictureBoxSizeMode.AutoSize;
                    // book is declared inside the loop, so each handler keeps its own book number.
                    pic.MouseEnter += (s, e) => this.ShowBook(book, true);
                    pic.MouseLeave += (s, e) => this.ShowBook(book, false);
                    pic.Click += (s, e) =>
                    {
                        if (this.ItemClick != null)
                        {
                            this.ItemClick(this, new ItemEventArgs("C" + book));
                        }
                    };
                    // Both images are added straight to this control, with no container in
                    // between.
                    this.Controls.Add(pic);
                }
                _Covers[book] = cover;
                _Percents[book] = percent;
                this.ShowBook(book, false);
            }
            // Lays the books out once the dictionaries are filled. Any size change during
            // InitializeComponent ran while they were still empty.
            this.OnSizeChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 设置书的完成进度
        /// </summary>
        /// <param name="bookName">书号，如 "9"</param>
        /// <param name="percent">CompletePercent 的 "P0" 文本，如 "25%" 或 "25 %"</param>
        public void SetPerByBookName(string bookName, string percent)
        {
            // The indexer throws KeyNotFoundException for a book outside 4 to 9. For example, "25
            // %" becomes "25", which selects the resource normal25.
            _Percents[bookName].Tag = percent.Replace("%", "").Trim();
            this.ShowBook(bookName, false);
        }

        /// <summary>
        /// 换封面和进度图：normalC9 / highlightC9，normal25 / highlight25
        /// </summary>
        private void ShowBook(string book, bool highlight)
        {
            string state = highlight ? "highlight" : "normal";
            // as returns null for a missing resource, which leaves the picture empty instead of
            // throwing.
            _Covers[book].Image = Resource.ResourceManager.GetObject(state + "C" + book) as Image;
            _Percents[book].Image = Resource.ResourceManager.GetObject(state + _Percents[book].Tag) as Image;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // 每页占一半宽度，三本书的中心在页宽的 1/6、3/6、5/6 处；封面和进度图一起垂直居中
            int pageWidth = this.Width / 2;
            foreach (string book in _Covers.Keys)
            {
                // Maps book 9 to 0 through book 4 to 5. i / 3 picks the page and i % 3 picks the
                // slot on it.
                int i = 9 - Convert.ToInt32(book);
                PictureBox cover = _Covers[book];
                PictureBox percent = _Percents[book];
                // With width 2560 each page is 1280 wide. Book 8 (i=1) centers at 640, and book 4
                // (i=5) centers at 1280 + 6400/6 = 2346.
                int x = (i / 3) * pageWidth + pageWidth * (2 * (i % 3) + 1) / 6;
                // The cover, the 20 px gap and the progress image are centered vertically as one
                // block.
                int y = (this.Height - cover.Height - percent.Height - 20) / 2;
                cover.Location = new Point(x - cover.Width / 2, y);
                percent.Location = new Point(x - percent.Width / 2, cover.Bottom + 20);
            }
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucBookList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "ucBookList";
            this.Size = new System.Drawing.Size(2560, 680);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
