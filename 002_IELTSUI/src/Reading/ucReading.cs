/*
 * Shows one reading paragraph of a test paper: the passage image, scaled to fit, on the left and
 * an answer sheet of ucTextBox inputs for that paragraph's questions on the right. The constructor
 * picks out the reading questions, OnLoad builds the answer sheet, and RefreshLayout redraws the
 * passage on every resize. Next saves the typed answers into the shared ExaPaperInfo. It then
 * replaces this screen with the next paragraph, or offers to move on to writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI.Common;

namespace IELTS.UI.Reading
{
    /// <summary>
    /// 阅读答题界面：左边文章，右边答题卡
    /// </summary>
    public partial class ucReading : UserControl
    {
        /// <summary>
        /// Paper shared across the reading screens; each screen adds its answers to it and passes
        /// it on to the next.
        /// </summary>
        public ExaPaperInfo AchievementInfo { get; set; }

        List<QuestionInfo> Questions { get; set; }
        private int Section { get; set; }
        private int Paragraph { get; set; }

        public ucReading(ExaPaperInfo achievementInfo, int section, int paragraph)
        {
            this.DoubleBuffered = true;
            // These values are set before InitializeComponent because its Size assignment raises
            // OnSizeChanged, which calls RefreshLayout and reads AchievementInfo, Section and
            // Paragraph.
            this.AchievementInfo = achievementInfo;
            // Only reading questions are kept, so Next's look-ahead ignores other parts of the
            // paper.
            this.Questions = achievementInfo.Questions.FindAll(p => p.Classify == "reading");
            this.Section = section;
            this.Paragraph = paragraph;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 当前章节段落的题目，每屏至少有一道题
            var lis = this.Questions.FindAll(p => p.Paragraph == this.Paragraph.ToString() && p.Section == this.Section.ToString());
            this.lbSection.Text = string.Format("SECTION {0}", lis[0].Section);
            // The range runs from the first to the last matched question in list order, e.g.
            // questions 14 through 20 give "Question 14-20".
            this.lbQuestion.Text = string.Format("Question {0}", lis[0].Question + "-" + lis[lis.Count - 1].Question);
            this.RefreshLayout();

            for (int i = 0; i < lis.Count; i++)
            {
                var ucAnswer = new ucTextBox();
                ucAnswer.Tag = lis[i];
                // Question must hold a whole number, or Convert.ToInt32 throws.
                ucAnswer.AnswerNo = Convert.ToInt32(lis[i].Question);
                // 两列排列，每行60像素
                ucAnswer.Location = new Point((i % 2) * 240, (i / 2) * 60);
                // Cells are 220 wide in 240-pixel columns, so i=0 sits at (0,0), i=1 at (240,0)
                // and i=2 at (0,60).
                ucAnswer.Size = new Size(220, 55);
                this.pnlAnswers.Controls.Add(ucAnswer);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.RefreshLayout();
        }

        /// <summary>
        /// 按宽度重新放置文章图片
        /// </summary>
        private void RefreshLayout()
        {
            // The old picture is removed so that each resize leaves exactly one image in the
            // panel.
            this.pnlLeft.Controls.Clear();
            PictureBox pb = new PictureBox();
            // Book "C9", Test "1", Section 2 and Paragraph 1 give
            // \Question\C9\T1\Reading\S2\C9-T1-S2-P1.jpg under the startup folder.
            string path = Application.StartupPath +
                          string.Format("\\Question\\{0}\\T{1}\\Reading\\S{2}\\{0}-T{1}-S{2}-P{3}.jpg",
                              this.AchievementInfo.Book, this.AchievementInfo.Test, this.Section, this.Paragraph);
            // Reading the bytes into a MemoryStream first leaves the file unlocked after loading.
            Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            pb.Image = img;
            pb.SizeMode = PictureBoxSizeMode.Zoom;
            // 610 pixels are left for the answer column. At Width 1280 the picture is 670 wide,
            // and a 1000x1500 image gets height 670*1500/1000+30 = 1035, so pnlLeft scrolls.
            pb.Width = this.Width - 610;
            pb.Height = pb.Width * img.Height / img.Width + 30;
            pb.Location = new Point(0, 0);
            this.pnlLeft.Controls.Add(pb);
            // 鼠标移到文章上时滚轮滚动文章
            pb.MouseEnter += (sender, e) =>
            {
                this.pnlLeft.Focus();
            };
        }

        /// <summary>
        /// 保存答题卡上的答案，按题目ID覆盖
        /// </summary>
        private void SaveAnswers()
        {
            foreach (Control ctl in this.pnlAnswers.Controls)
            {
                // Only ucTextBox cells are read; each carries the QuestionInfo that OnLoad put in
                // its Tag.
                if (ctl is ucTextBox)
                {
                    var uc = ctl as ucTextBox;
                    var info = uc.Tag as QuestionInfo;
                    var item = new UserAnswerInfo();
                    item.Date = DateTime.Now;
                    item.AchievementID = this.AchievementInfo.ID;
                    item.AnswerID = info.AnswerID;
                    item.QuestionID = info.ID;
                    item.Answer = uc.Answer;
                    // Answers are keyed by question ID, so saving again replaces the earlier
                    // answer instead of adding another one.
                    this.AchievementInfo.AddOrUpdate(info.ID, item);
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Answers are stored before navigating, so the next screen and the writing part see
            // them.
            this.SaveAnswers();
            // 先找本章下一段，再找下一章第一段，都没有时进入写作
            int section = this.Section;
            int paragraph = this.Paragraph + 1;
            // For example, at section 1, paragraph 3 with no paragraph 4, the search moves to
            // section 2, paragraph 1; only that one step ahead is checked.
            if (this.Questions.FindAll(p => p.Paragraph == paragraph.ToString() && p.Section == section.ToString()).Count == 0)
            {
                section = section + 1;
                paragraph = 1;
            }
            if (this.Questions.FindAll(p => p.Paragraph == paragraph.ToString() && p.Section == section.ToString()).Count > 0)
            {
                (this.ParentForm as SkinForm).AddControlToContent(new ucReading(this.AchievementInfo, section, paragraph));
            }
            else
            {
                // When no further reading paragraph exists, writing starts only if the user
                // confirms; otherwise this screen stays.
                FormDialog dlg = new FormDialog("即将进入Writing Task1，是否继续考试?", "继续", "返回");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    (this.ParentForm as SkinForm).GoTo(new Writing.ParentControl(this.AchievementInfo), false);
                }
            }
        }
    }
}
