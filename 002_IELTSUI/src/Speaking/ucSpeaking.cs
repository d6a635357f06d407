/*
 * Shows one speaking part. The left panel holds the question image for the paper's book, test and
 * section, and the right panel holds a recorder that writes to Record\{ID}-{Section}.aac. Next is
 * disabled while the shared player reports any status other than stop or open. Next saves an
 * answer that points to the recording. It then opens the next part, or after part 3 ends the test
 * and shows the transcript report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.Domain;
using IELTS.UI.Common;
using IELTS.Audio;
using System.IO;

namespace IELTS.UI.Speaking
{
    public partial class ucSpeaking : UserControl
    {
        private int Section { get; set; }
        private Panel SoundBar = new Panel();

        public ExaPaperInfo AchievementInfo { get; set; }

        /// <summary>
        /// Both values are set before InitializeComponent because setting the designed size raises
        /// OnSizeChanged, and that calls RefreshLayout, which reads them.
        /// </summary>
        public ucSpeaking(ExaPaperInfo achievementInfo, int section)
        {
            AchievementInfo = achievementInfo;
            Section = section;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RefreshLayout();
        }

        /// <summary>
        /// Rebuilt on every resize, so the old picture and its image are disposed first; otherwise
        /// each resize would stack another PictureBox in the panel.
        /// </summary>
        private void RefreshLayout()
        {
            while (pnlLeft.Controls.Count > 0)
            {
                ((PictureBox)pnlLeft.Controls[0]).Image.Dispose();
                // Disposing a child control removes it from pnlLeft.Controls, which is what lets
                // the while loop reach zero.
                pnlLeft.Controls[0].Dispose();
            }
            pnlLeft.Controls.Clear();

            PictureBox pic = new PictureBox();
            // Example: book 5, test 2, section 3 gives Question\5\T2\Speaking\5-T2-S3.jpg under
            // the startup folder. A missing file makes reading the image throw.
            string strPath = Application.StartupPath + string.Format(@"\Question\{0}\T{1}\Speaking\{0}-T{1}-S{2}.jpg", AchievementInfo.Book, AchievementInfo.Test, Section);
            // All bytes are read first and copied into a new Bitmap, so the file is not kept open
            // while the image is shown.
            Image img = new Bitmap(Image.FromStream(new MemoryStream(File.ReadAllBytes(strPath))));
            pic.Image = img;
            pic.SizeMode = PictureBoxSizeMode.Zoom;
            pic.Width = pnlLeft.Width - 20;
            // The height keeps the image's aspect ratio: with the panel at 715 the width is 695,
            // so a 1000×600 image becomes 695×600/1000 = 417.
            pic.Height = pic.Width * img.Height / img.Width;
            // A shorter picture is centred vertically, so 417 in a 570-high panel gives y = 76. A
            // taller one starts at the top, and the panel's AutoScroll handles the overflow.
            if (pic.Height < pnlLeft.Height)
            {
                pic.Location = new Point(0, (pnlLeft.Height - pic.Height) / 2);
            }
            else
            {
                pic.Location = new Point(0, 0);
            }
            pnlLeft.Controls.Add(pic);
            pic.MouseEnter += (sender, e) =>
            {
                pnlLeft.Focus();
            };
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            lbSection.Text = string.Format("PART {0}", Section);

            RefreshLayout();

            // The designer's Dispose removes this handler again.
            ZPlay.Instance.StatusChanged += new EventHandler<PlayEventArgs>(Instance_StatusChanged);
            // 20 × 60 × 1000 = 1,200,000, which is twenty minutes in milliseconds.
            this.Recorder.MaxRecordLength = 20 * 60 * 1000;
            // For paper ID 42 in part 2 this is Record\42-2.aac; btnNext_Click builds the same
            // path and the same file name.
            this.Recorder.Path = string.Format(Application.StartupPath + "\\Record\\{0}.aac", AchievementInfo.ID.ToString() + "-" + Section.ToString());
            (this.ParentForm as SkinControl.SkinForm).KeyUpHandler = KeyUpMethod;
            btnNext.Focused = true;
        }

        private void Instance_StatusChanged(object sender, PlayEventArgs e)
        {
            // bassStop and bassOpen enable Next, and every other status disables it.
            if (e.Status != PalyStatus.bassStop && e.Status != PalyStatus.bassOpen)
            {

                this.Invoke(new Action<SkinControl.SkinButton>((btn) =>
                {
                    btn.Enabled = false;
                }), btnNext);
            }
            else
            {
                this.Invoke(new Action<SkinControl.SkinButton>((btn) =>
                {
                    btn.Enabled = true;
                }), btnNext);

            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            string strFile = string.Format(Application.StartupPath + "\\Record\\{0}.aac", AchievementInfo.ID.ToString() + "-" + Section.ToString());
            //没有录音文件提示
            if (!System.IO.File.Exists(strFile))
            {
                // Without a recording, only OK moves on. Moving on still saves an answer that
                // names the absent file.
                IELTS.UI.Common.FormDialog box = new IELTS.UI.Common.FormDialog("系统检测答题卡未检测到答案，是否进入下一提考试？", "继续", "返回");

                if (box.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            //保存答案

            List<QuestionInfo> questions = AchievementInfo.Questions.FindAll(p =>
            {
                // Section is compared as a string. The first match supplies the IDs, and with no
                // match questions[0] throws.
                return p.Section == Section.ToString() && p.Paragraph == "1" && p.Classify == "speaking";
            });
            UserAnswerInfo info = new UserAnswerInfo();
            info.Date = DateTime.Now;
            info.AchievementID = AchievementInfo.ID;
            info.AnswerID = questions[0].AnswerID;
            info.QuestionID = questions[0].ID;
            info.Answer = string.Format("{0}.aac", AchievementInfo.ID.ToString() + "-" + Section.ToString());
            AchievementInfo.AddOrUpdate(info.QuestionID, info);
            // Parts 1 and 2 open a new control for the next part, so part 2 opens part 3; part 3
            // finishes the exam.
            if (Section < 3)
            {
                ucSpeaking ucSpeaking = new ucSpeaking(AchievementInfo, Section + 1);

                (this.ParentForm as SkinControl.SkinForm).AddControlToContent(ucSpeaking);
            }
            else
            {
                IELTS.UI.Common.FormDialog box = new IELTS.UI.Common.FormDialog("考试结束！", "确定", 22);
                // The test ends and the report is shown only on OK; otherwise the control stays on
                // part 3.
                if (box.ShowDialog() == DialogResult.OK)
                {
                    Singleton<TestBLL>.Instance.EndTest(AchievementInfo);
                    var report = new Reports.ucTranscripts(AchievementInfo);
                    (this.ParentForm as SkinControl.SkinForm).GoTo(report, false);
                }
            }
        }

        private void KeyUpMethod(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter advances only when Next has focus and is enabled (not while recording).
                if (btnNext.Focused && btnNext.Enabled)
                {
                    this.btnNext_Click(this.btnNext, null);
                }
            }
        }
    }
}
