using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI.Common;

namespace IELTS.UI.Writing
{
    /// <summary>
    /// 写作答题界面：左边题目，右边作文
    /// </summary>
    public partial class ucWriting : UserControl
    {
        public ExaPaperInfo AchievementInfo { get; set; }

        /// <summary>
        /// 写作任务，1或2
        /// </summary>
        private int Task { get; set; }

        public ucWriting(ExaPaperInfo achievementInfo, int task)
        {
            this.DoubleBuffered = true;
            this.AchievementInfo = achievementInfo;
            this.Task = task;
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.lbSection.Text = string.Format("TASK {0}", this.Task);
            // 计时器加在主窗体上，两个任务共用一个；Writing.ParentControl按名称移除
            if (!this.ParentForm.Controls.ContainsKey("ucTimer"))
            {
                ucTimer timer = new ucTimer();
                timer.Name = "ucTimer";
                timer.Location = new Point(this.ParentForm.Width - 180, 50);
                timer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.ParentForm.Controls.Add(timer);
                // 写作共60分钟
                timer.Start(60 * 60);
            }
            this.txtAnswer.Focus();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.RefreshLayout();
        }

        /// <summary>
        /// 按宽度重新放置题目图片
        /// </summary>
        private void RefreshLayout()
        {
            this.pnlLeft.Controls.Clear();
            PictureBox pb = new PictureBox();
            string path = Application.StartupPath +
                          string.Format("\\Question\\{0}\\T{1}\\Writing\\{0}-T{1}-T{2}.jpg",
                              this.AchievementInfo.Book, this.AchievementInfo.Test, this.Task);
            Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            pb.Image = img;
            pb.SizeMode = PictureBoxSizeMode.Zoom;
            pb.Width = this.Width - 610;
            pb.Height = pb.Width * img.Height / img.Width + 30;
            pb.Location = new Point(0, 0);
            this.pnlLeft.Controls.Add(pb);
            pb.MouseEnter += (sender, e) =>
            {
                this.pnlLeft.Focus();
            };
        }

        /// <summary>
        /// 字数随输入更新
        /// </summary>
        private void txtAnswer_TextChanged(object sender, EventArgs e)
        {
            this.lbWords.Text = string.Format("Words: {0}", Regex.Matches(this.txtAnswer.Text, @"\S+").Count);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // 每个任务一道写作题（paragraph为"1"），按题目ID保存作文
            QuestionInfo question = this.AchievementInfo.Questions.Find(p => p.Classify == "writing" && p.Section == this.Task.ToString() && p.Paragraph == "1");
            UserAnswerInfo info = new UserAnswerInfo();
            info.Date = DateTime.Now;
            info.AchievementID = this.AchievementInfo.ID;
            info.AnswerID = question.AnswerID;
            info.QuestionID = question.ID;
            info.Answer = this.txtAnswer.Text;
            this.AchievementInfo.AddOrUpdate(question.ID, info);

            if (this.Task < 2)
            {
                (this.ParentForm as SkinForm).AddControlToContent(new ucWriting(this.AchievementInfo, this.Task + 1));
            }
            else
            {
                FormDialog dlg = new FormDialog("即将进入Speaking Part1，是否继续考试?", "继续", "返回");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    (this.ParentForm as SkinForm).GoTo(new Speaking.ParentControl(this.AchievementInfo), false);
                }
            }
        }
    }
}
