/*
 * Shows four test cards for one book, each with a title image and a completion mark. The
 * constructor builds the cards and wires their clicks: the card or title starts that test, and the
 * mark opens the transcript held in its Tag, or otherwise also starts the test. OnInit reloads the
 * completion state from TestBLL each time the screen is shown. OnSizeChanged keeps the row of
 * cards centred. StartTest asks for confirmation, creates the paper and moves to listening.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI.Common;

namespace IELTS.UI.Tests
{
    /// <summary>
    /// 一本书的 Test 1-4，每个标出是否完成。点击 Test 开始模考，点击已完成的标记查看成绩报告。
    /// </summary>
    public class ucTestList : BaseControl
    {
        /// <summary>
        /// 书，如 "C9"
        /// </summary>
        public string Book { get; private set; }

        /// <summary>
        /// Test 1-4 的卡片
        /// </summary>
        Panel[] _Items = new Panel[4];

        /// <summary>
        /// 完成标记，Tag 为最近一次完成的成绩（未完成为 null）
        /// </summary>
        PictureBox[] _Finishes = new PictureBox[4];

        #region 构造函数
        public ucTestList(string book)
        {
            this.Book = book;
            InitializeComponent();
            // There are four cards for tests "1" to "4"; the arrays are indexed by the test number
            // minus one.
            for (int i = 0; i < 4; i++)
            {
                // Declared inside the loop so each click handler captures its own test number
                // rather than a shared loop value.
                string test = (i + 1).ToString();
                Panel item = new Panel();
                item.BackColor = Color.Transparent;
                item.BackgroundImage = Resource.testback;
                item.Cursor = Cursors.Hand;
                item.Size = item.BackgroundImage.Size;
                item.Click += (s, e) => this.StartTest(test);
                PictureBox title = new PictureBox();
                title.BackColor = Color.Transparent;
                // Title images are looked up by the keys "Test_1" to "Test_4"; a key with no image
                // gives null and an empty title.
                title.Image = Resource.ResourceManager.GetObject("Test_" + test) as Image;
                title.SizeMode = PictureBoxSizeMode.AutoSize;
                // The title is centred horizontally at one third of the card height, and the mark
                // at two thirds.
                title.Location = new Point((item.Width - title.Width) / 2, item.Height / 3 - title.Height / 2);
                title.Click += (s, e) => this.StartTest(test);
                PictureBox finish = new PictureBox();
                finish.BackColor = Color.Transparent;
                finish.Image = Resource.NoFinish;
                finish.SizeMode = PictureBoxSizeMode.AutoSize;
                finish.Location = new Point((item.Width - finish.Width) / 2, item.Height * 2 / 3 - finish.Height / 2);
                finish.Click += (s, e) =>
                {
                    // Only OnInit fills Tag, so before the first OnInit every mark starts a test.
                    if (finish.Tag != null)
                    {
                        // Passing false opens the transcript without queuing the upload call.
                        this.ParentForm.GoTo(new Reports.ucTranscripts(finish.Tag as AchievementInfo, false));
                    }
                    else
                    {
                        this.StartTest(test);
                    }
                };
                item.Controls.Add(title);
                item.Controls.Add(finish);
                this.Controls.Add(item);
                _Items[i] = item;
                _Finishes[i] = finish;
            }
            // This call places the cards now that they exist; the earlier size change from
            // InitializeComponent hit the guard below.
            this.OnSizeChanged(EventArgs.Empty);
        }
        #endregion

        #region 重写方法
        /// <summary>
        /// 四张卡片排成一行，水平、垂直居中，间隔 30
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Null while the constructor has not yet reached its card loop.
            if (_Items[0] == null)
            {
                return;
            }
            // Example: cards 200 wide give a width of 890, so in a 1280-wide control the cards
            // start at x = 195, 425, 655 and 885.
            int width = _Items[0].Width * 4 + 30 * 3;
            for (int i = 0; i < 4; i++)
            {
                _Items[i].Location = new Point((this.Width - width) / 2 + i * (_Items[0].Width + 30), (this.Height - _Items[0].Height) / 2);
            }
        }

        /// <summary>
        /// 每次显示时（含考完返回）重新读取完成情况，并设置返回按钮和背景
        /// </summary>
        public override void OnInit()
        {
            base.OnInit();
            // The back-button settings are reapplied on every OnInit because the button lives on
            // the host form.
            this.ParentForm.btnGoBack.Visible = true;
            this.ParentForm.btnGoBack.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.ParentForm.btnGoBack.BackColor = Color.Transparent;
            this.ParentForm.btnGoBack.NormalImage = Resource.PrePage_Highlight;
            this.ParentForm.btnGoBack.DownImage = Resource.PrePage_Normal;
            this.ParentForm.btnGoBack.HightImage = Resource.PrePage_Normal;
            this.ParentForm.btnGoBack.Image = Resource.Return_normal;
            this.ParentForm.btnGoBack.Location = new Point(this.ParentForm.Width - 150, 65);
            this.ParentForm.btnGoBack.Size = new Size(107, 18);
            this.ParentForm.btnGoBack.Tip = "返回上一页";
            this.ParentForm.PaintBackgroundMethod = new SkinForm.DelegatePaintBackground((e) =>
            {
                Graphics g = e.Graphics;
                Image img = this.ParentForm.GetBitmap("min_logo");
                g.DrawImage(img, 20, 10, img.Width, img.Height);
                img = this.ParentForm.GetBitmap("book" + this.Book.Trim());
                g.DrawImage(img, 27, 46, img.Width, img.Height);
            });

            // Completion data is fetched once per OnInit; a test counts as finished when any
            // record for it has Finish set.
            IList<TestingInfo> list = Singleton<TestBLL>.Instance.CompleteInfoByBook(this.Book);
            for (int i = 0; i < 4; i++)
            {
                string test = (i + 1).ToString();
                bool isFinish = list.Any(p => p.Test == test && p.Finish);
                _Finishes[i].Image = isFinish ? Resource.IsFinish : Resource.NoFinish;
                // A finished test gets its record from a second lookup, which the mark's click
                // handler uses; an unfinished test gets null, so its mark starts a test.
                _Finishes[i].Tag = isFinish ? Singleton<TestBLL>.Instance.CompleteInfoByTest(this.Book, test) : null;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 确认后开始该 Test 的模考，进入听力
        /// </summary>
        private void StartTest(string test)
        {
            FormDialog dlg = new FormDialog("您将进入真题模拟考试，准备好后开始考试。", "继续", "取消");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The paper is created only after the user confirms, so cancelling makes no
                // StarTest call.
                var paper = Singleton<TestBLL>.Instance.StarTest(this.Book, test);
                this.ParentForm.GoTo(new Listening.ParentControl(paper));
            }
        }
        #endregion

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
            // ucTestList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ucTestList";
            this.Size = new System.Drawing.Size(1280, 680);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
