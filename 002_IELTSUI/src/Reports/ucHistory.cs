/*
 * Draws the test-history table as one background bitmap: a header band with five centred column
 * titles, one 50-pixel row per recorded test with its date and listening and reading scores, and
 * thin gaps as column dividers. The two clickable columns are real Label controls rather than
 * drawn text. The test-title label starts that test again after confirmation, and the Check label
 * opens its transcript page. Both are created once per test ID and only moved on later redraws.
 * OnCreateControl loads the list and stretches the height to fit it, and every size change redraws
 * the bitmap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IELTS.DataAccess.Domain;
using IELTS.DataAccess.BLL;
using IELTS.UI;
using System.Drawing.Drawing2D;
using IELTS.UI.Common;
using IELTS.SkinControl;
using IELTS.UI.Home;
using IELTS.DataAccess;
using System.Management;
using IELTS.UI.Listening;

namespace IELTS.UI.Reports
{
    public class ucHistory : UserControl
    {
        public ucHistory()
        {
            this.DoubleBuffered = true;
            InitializeComponent();
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Loaded once. Later redraws reuse this list, but every draw still fetches each test's
            // answers.
            AchievementInfos = Singleton<TestBLL>.Instance.GetTestList("");
            // Rows start at y = 88 and are 50 px tall. The control grows to hold every row, so
            // panel2 scrolls down to the older tests.
            this.Height = Math.Max(this.Height, 88 + AchievementInfos.Count * 50);
            // Example: 10 tests need 88 + 10 × 50 = 588 pixels, more than the default 540, so the
            // height becomes 588. That change also raises OnSizeChanged, so the table is drawn
            // there and then again here.
            Bitmap bmp = DrawControl();
            // Each draw allocates a new bitmap, so the one it replaces is disposed. The ?. covers
            // the first draw, when there is no background yet.
            this.BackgroundImage?.Dispose();
            this.BackgroundImage = bmp;

        }        
        /// <summary>
        /// Redraws on every resize because the column positions and the bitmap size follow Width
        /// and Height. This also runs when InitializeComponent sets the size, before the list is
        /// loaded.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Bitmap bmp = DrawControl();
            this.BackgroundImage?.Dispose();
            this.BackgroundImage = bmp;
        }
        #region 绘图
        /// <summary>
        /// Returns a new bitmap that the caller owns. Positions are column centres: each string is
        /// measured and shifted left by half its width.
        /// </summary>
        private Bitmap DrawControl()
        {
            // Example: at the default width 1100, _width is 1094. Integer division then puts the
            // column centres at 109, 328, 547, 765 and 984, before the half-width shift.
            int _width = this.Width - 6;
            int _height = this.Height;
            #region 字体
            Font fontTitle = new Font("微软雅黑", 18, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Font fontContent = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            #endregion
            Bitmap image = new Bitmap(_width, _height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(SystemColors.Control);

                #region 绘制表头
                using (Brush brush = new SolidBrush(ColorTranslator.FromHtml("#e5e3de")))
                {
                    Rectangle rec = new Rectangle(3, 3, _width, 85);
                    g.FillRectangle(brush, rec);
                    using (Brush forceBrush = new SolidBrush(Color.FromArgb(87, 76, 54)))
                    {
                        #region 绘制标题文字
                        SizeF sf = g.MeasureString("Date", fontTitle);
                        float fWidth = sf.Width / 2;
                        g.DrawString("Date", fontTitle, forceBrush, new PointF(_width / 10 - fWidth, 30));
                        sf = g.MeasureString("Contents", fontTitle);
                        fWidth = sf.Width / 2;
                        g.DrawString("Contents", fontTitle, forceBrush, new PointF(3 * _width / 10 - fWidth, 30));
                        sf = g.MeasureString("Listening", fontTitle);
                        fWidth = sf.Width / 2;
                        g.DrawString("Listening", fontTitle, forceBrush, new PointF(_width / 2 - fWidth, 30));
                        sf = g.MeasureString("Reading", fontTitle);
                        fWidth = sf.Width / 2;
                        g.DrawString("Reading", fontTitle, forceBrush, new PointF(7 * _width / 10 - fWidth, 30));
                        sf = g.MeasureString("History Report", fontTitle);
                        fWidth = sf.Width / 2;

                        g.DrawString("History Report", fontTitle, forceBrush, new PointF(9 * _width / 10 - fWidth, 30));
                        #endregion
                        #region 数据绘制
                        // AchievementInfos is still null when this runs from a size change before
                        // OnCreateControl has loaded it, which gives a header-only table.
                        if (AchievementInfos != null && AchievementInfos.Count > 0)
                        {
                            using (Brush forceBrush1 = new SolidBrush(Color.Red))
                            {
                                for (int i = 0; i < AchievementInfos.Count; i++)
                                {
                                    AchievementInfo info = AchievementInfos[i];
                                    // Only odd rows get the header colour, which stripes the
                                    // table. Row i spans y 88 + 50i to 138 + 50i, and its text
                                    // sits 7 pixels lower at 95 + 50i. Row 1, for example, fills y
                                    // 138 to 188 and writes at 145.
                                    if (i % 2 == 1)
                                    {
                                        int tempY = 88 + i * 50;
                                        rec = new Rectangle(3, tempY, _width, 50);
                                        g.FillRectangle(brush, rec);
                                    }
                                    // Only answers marked right count. They are split by Classify
                                    // into listening and reading, and each count becomes a score
                                    // through ComputeListenAndReadScore.
                                    List<UserAnswer> userAnswers = Singleton<TestBLL>.Instance.GetTestReport(info.ID, info.Book, info.Test);
                                    //获取听力分数
                                    float listeningScore = Singleton<TestBLL>.Instance.ComputeListenAndReadScore(userAnswers.FindAll(p => p.Right && p.Classify == "listening").Count);
                                    //获取阅读分数
                                    float readingScore = Singleton<TestBLL>.Instance.ComputeListenAndReadScore(userAnswers.FindAll(p => p.Right && p.Classify == "reading").Count);
                                    #region 绘制日期
                                    // The date column uses year/month/day, unlike the month/day
                                    // form on the home page.
                                    fWidth = g.MeasureString(info.Date.ToString("yyyy/MM/dd"), fontContent).Width / 2;
                                    g.DrawString(info.Date.ToString("yyyy/MM/dd"), fontContent, forceBrush, new PointF(_width / 10 - fWidth, 95 + i * 50));
                                    #endregion
                                    #region 绘制内容文字
                                    fWidth = g.MeasureString(String.Format("IELTS{0}-TEST{1}", info.Book, info.Test), fontContent).Width / 2;
                                    // Controls.Find searches only direct children by name, so a
                                    // redraw finds the label an earlier draw made for the same
                                    // test ID instead of adding another. Two entries with the same
                                    // ID share one label, which ends up on the later row.
                                    Control[] cs = this.Controls.Find(("Content" + info.ID), false);
                                    Label l = null;
                                    if (cs != null && cs.Length > 0)
                                    {
                                        Control c = cs[0];
                                        if (c is Label)
                                        {
                                            l = c as Label;
                                        }
                                    }
                                    if (l == null)
                                    {
                                        // The label text matches the string measured above, e.g.
                                        // Book "C12" and Test 1 give "IELTSC12-TEST1", so the
                                        // half-width offset centres it at 3/10 of the width.
                                        l = new Label();
                                        l.BackColor = System.Drawing.Color.Transparent;
                                        l.Name = "Content" + info.ID;
                                        l.AutoSize = true;
                                        l.Font = new Font(fontContent, FontStyle.Underline);
                                        l.ForeColor = Color.FromArgb(34, 31, 90);
                                        l.Text = String.Format("IELTS{0}-TEST{1}", info.Book, info.Test);

                                        l.Location = new Point(Convert.ToInt32(3 * _width / 10 - fWidth), 95 + i * 50);
                                        l.Click += new EventHandler((object sender, EventArgs e) =>
                                        {
                                            // The click handler keeps this row's info. On OK it
                                            // starts that book and test and opens the resulting
                                            // paper page through the parent SkinForm; any other
                                            // result leaves the table as it is.
                                            FormDialog fd = new FormDialog("您将进入真题模拟考试，准备好后开始考试。", "继续", "取消");
                                            DialogResult result = fd.ShowDialog();
                                            if (result == DialogResult.OK)
                                            {
                                                ExaPaperInfo p = Singleton<TestBLL>.Instance.StarTest(info.Book, info.Test);
                                                ParentControl pc = new ParentControl(p);
                                                (this.ParentForm as SkinForm).GoTo(pc);
                                            }
                                        });
                                        this.Controls.Add(l);
                                    }
                                    // Set on every draw, not only at creation, so the label
                                    // follows its column centre when the width changes.
                                    l.Location = new Point(Convert.ToInt32(3 * _width / 10 - fWidth), 95 + i * 50);
                                    #endregion
                                    #region 绘制听力成绩

                                    // F1 always shows one decimal, so a score of 6 appears as 6.0.
                                    fWidth = g.MeasureString(listeningScore.ToString("F1"), fontContent).Width / 2;
                                    g.DrawString(listeningScore.ToString("F1"), fontContent, forceBrush, new PointF(_width / 2 - fWidth, 95 + i * 50));

                                    #endregion
                                    #region 绘制阅读成绩

                                    fWidth = g.MeasureString(readingScore.ToString("F1"), fontContent).Width / 2;
                                    g.DrawString(readingScore.ToString("F1"), fontContent, forceBrush, new PointF(7 * _width / 10 - fWidth, 95 + i * 50));

                                    #endregion
                                    #region 绘制Check文字
                                    // Same find-or-create pattern as the content label, keyed by
                                    // "Check" plus the test ID.
                                    fWidth = g.MeasureString("Check", fontContent).Width / 2;
                                    Label t = null;
                                    cs = this.Controls.Find(("Check" + info.ID), false);
                                    if (cs != null && cs.Length > 0)
                                    {
                                        Control c = cs[0];
                                        if (c is Label)
                                        {
                                            t = c as Label;
                                        }
                                    }
                                    if (t == null)
                                    {
                                        t = new Label();
                                        t.BackColor = System.Drawing.Color.Transparent;
                                        t.Name = "Check" + info.ID;
                                        t.AutoSize = true;
                                        t.Font = new Font(fontContent, FontStyle.Regular);
                                        t.ForeColor = Color.FromArgb(34, 31, 90);
                                        t.Text = " Check ";
                                        t.Location = new Point(Convert.ToInt32(9 * _width / 10 - fWidth), 95 + i * 50);
                                        t.Click += new EventHandler((object sender, EventArgs e) =>
                                        {
                                            ucTranscripts tc = new ucTranscripts(info, false);
                                            (this.ParentForm as SkinForm).GoTo(tc);
                                        });
                                        this.Controls.Add(t);
                                    }
                                    t.Location = new Point(Convert.ToInt32(9 * _width / 10 - fWidth), 95 + i * 50);
                                    #endregion
                                    

                                }
                            }
                        }
                        #endregion

                        #region 绘制线
                        // Dividers are drawn last in the background colour, 2 pixels wide and the
                        // full bitmap height, cutting gaps through the header and stripes at
                        // fifths of the width. At _width 1094 they fall at 218, 436, 654 and 872,
                        // because _width / 5 is rounded down before multiplying.
                        using (Pen pen = new Pen(SystemColors.Control, 2f))
                        {
                            g.DrawLine(pen, new Point(_width / 5, 0), new Point(_width / 5, _height));
                            g.DrawLine(pen, new Point(_width / 5 * 2, 0), new Point(_width / 5 * 2, _height));
                            g.DrawLine(pen, new Point(_width / 5 * 3, 0), new Point(_width / 5 * 3, _height));
                            g.DrawLine(pen, new Point(_width / 5 * 4, 0), new Point(_width / 5 * 4, _height));
                        }
                        #endregion

                    }
                }
                #endregion
            }
            // Disposed only after drawing. The labels built above made their own fonts from
            // fontContent, so they do not use these objects.
            fontTitle.Dispose();
            fontContent.Dispose();
            return image;
        }
        #endregion
        #region 属性
        /// <summary>
        /// Test records for the rows, in the order GetTestList returns them. Null until
        /// OnCreateControl runs.
        /// </summary>
        IList<AchievementInfo> AchievementInfos { get; set; }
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucHistory";
            this.Size = new System.Drawing.Size(1100, 540);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
