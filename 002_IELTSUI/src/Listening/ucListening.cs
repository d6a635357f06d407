/*
 * Shows one listening paragraph of a paper, with a question image on the left and an audio player
 * and answer boxes on the right. The constructor keeps only the paper's listening questions, and
 * OnLoad picks those matching Section and Paragraph, lays out one answer box for each and starts
 * the paragraph's audio. OK stops playback, stores every box's answer in the paper and enables
 * Next. Next closes the audio and replaces this control with the next paragraph, or the next
 * section's first paragraph, or, after a dialog, the Reading part. OK is enabled when the control
 * is created, and again when the player reports StoperEnd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IELTS.Audio;
using IELTS.SkinControl;
using IELTS.DataAccess.Domain;
using IELTS.UI.Common;
using ZP = IELTS.Audio.ZPlay.Instance;
using IELTS.UI.Reading;
using System.Collections.Generic;

namespace IELTS.UI.Listening
{
    public partial class ucListening : UserControl
    {
        /// <summary>
        /// The paper whose questions are shown and whose answers are updated; it is null only
        /// through the parameterless constructor.
        /// </summary>
        public ExaPaperInfo AchievementInfo { get; set; }

        List<QuestionInfo> Questions { get; set; }
        private int Section { get; set; }
        private int Paragraph { get; set; }

        
        public ucListening(ExaPaperInfo achievementInfo, int section,  int paragraph)
        {
            DoubleBuffered = true;
            AchievementInfo = achievementInfo;
            // Classify is matched as an exact string, so only questions tagged "listening" take
            // part in paging and layout.
            Questions = achievementInfo == null ? null : achievementInfo.Questions.FindAll(p => p.Classify == "listening");
            Section = section;
            Paragraph = paragraph;
            InitializeComponent();
        }

        /// <summary>
        /// Used where no paper exists; RefreshLayout then shows no picture.
        /// </summary>
        public ucListening():this(null,1,1)
        {
           
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            btnOk.Focused = true;
            btnOk.Enabled = true;
            (ParentForm as SkinForm).KeyUpHandler = new KeyEventHandler(KeyUpMethod);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Section and Paragraph are matched as strings: section 2, paragraph 1 matches Section
            // "2" and Paragraph "1". The label range uses the first and last matches in list
            // order, e.g. "Question 11-20".
            var lis = Questions.FindAll(p => p.Paragraph == Paragraph.ToString() && p.Section == Section.ToString());
            lbSection.Text = string.Format("SECTION {0}", lis[0].Section);
            lbQuestion.Text = string.Format("Question {0}", lis[0].Question + "-" + lis[lis.Count - 1].Question);
            RefreshLayout();

            for (int i = 0; i < lis.Count; i++)
            {
                var entity = lis[i];
                var ucAnswer = new ucTextBox();
                ucAnswer.Tag = lis[i];
                ucAnswer.AnswerNo = Convert.ToInt32(entity.Question);
                int x = 0,
                    y = 0;
                // Boxes go in two columns with 60-pixel rows: i=0 at (0,0), i=1 at (240,0), i=2 at
                // (0,60), i=3 at (240,60).
                if (i % 2 == 1) x = 240;
                y = (i / 2) * 60;
                ucAnswer.Location = new Point(x, y);
                ucAnswer.Size = new Size(220, 55);
                // Only this one question (book C9, test 1, section 4, question 33) gets IsDouble
                // set.
                if (AchievementInfo.Book ==  "C9"
                    && AchievementInfo.Test == "1"
                    && Section == 4
                    && ucAnswer.AnswerNo == 33)
                {
                    ucAnswer.IsDouble = true;
                }
                pnlAnswers.Controls.Add(ucAnswer);
            }



            // For Book "C9", Test "1", section 4, paragraph 2 this gives
            // StartupPath\Audio\C9\T1\S4\C9-T1-S4-P2, with no file extension added here.
            var path = Application.StartupPath +
                       string.Format("\\Audio\\{0}\\T{1}\\S{2}\\{0}-T{1}-S{2}-P{3}",
                           AchievementInfo.Book, AchievementInfo.Test, Section, Paragraph);
            Player.Play( path);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RefreshLayout();
        }

        private void RefreshLayout()
        {
            // RefreshLayout runs on every resize, so the old picture and its image are disposed
            // before a new one is added. Without a paper (the designer's constructor) there is no
            // picture.
            while (pnlLeft.Controls.Count > 0)
            {
                ((PictureBox)pnlLeft.Controls[0]).Image.Dispose();
                pnlLeft.Controls[0].Dispose();
            }
            pnlLeft.Controls.Clear();
            if (AchievementInfo == null) return;
            PictureBox pb = new PictureBox();
       
            string path = Application.StartupPath +
                                 string.Format("\\Question\\{0}\\T{1}\\Listening\\S{2}\\{0}-T{1}-S{2}-P{3}.jpg",
                                     AchievementInfo.Book, AchievementInfo.Test, Section, Paragraph);
            // The image is decoded from bytes held in memory rather than opened straight from the
            // path.
            Image img = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(path)));
            pb.Image = img;
            pb.SizeMode = PictureBoxSizeMode.Zoom;
            // Integer math, multiplying first: at control width 1280 the picture is 670 wide, and
            // a 1000x1400 image gives 670*1400/1000+30 = 968 high, the extra 30 leaving room at
            // the bottom.
            pb.Width = Width - 610;
            pb.Height = pb.Width*img.Height/img.Width+ 30;
            pb.Location = new Point(0, 0);
            pnlLeft.Controls.Add(pb);

            // Hovering the picture gives focus to the scrolling panel that holds it.
            pb.MouseEnter += (sender, e) =>
            {
                pnlLeft.Focus();
            };
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            //暂停播放，并关闭,防止状态冲突
            ZP.UnCallBackEvent();
            ZP.Close();

            // Paging order: paragraph+1 in the same section, else paragraph 1 of section+1, else
            // the Reading prompt; e.g. section 1 paragraph 2 with no paragraph 3 moves to section
            // 2 paragraph 1.
            var section = Section;
            var paragraph = Paragraph + 1;
            var nextCount = Questions.FindAll(p => p.Paragraph == paragraph.ToString() && p.Section == section.ToString()).Count;
            if ( nextCount > 0)
            {
                var next = new ucListening(AchievementInfo,section,paragraph);
                (this.ParentForm as SkinForm).AddControlToContent(next);
            }
            else
            {
                section = section + 1;
                paragraph = 1;
                var nextCount1 = Questions.FindAll(p => p.Paragraph == paragraph.ToString() && p.Section == section.ToString()).Count;
                if (nextCount1 > 0)
                {
                    var next = new ucListening(AchievementInfo, section, paragraph);
                    (this.ParentForm as SkinForm).AddControlToContent(next);
                }
                else
                {
                    // Only an OK result moves on to Reading; any other result leaves this control
                    // in place.
                    FormDialog dlg = new FormDialog("即将进入Reading Section1，是否继续考试?", "继续", "返回");

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        Reading.ParentControl reading = new Reading.ParentControl(AchievementInfo);
                        (ParentForm as SkinForm).GoTo(reading,false);
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Next becomes usable only through this handler, so each paragraph's answers are
            // stored before the user can move on.
            btnNext.Enabled = true;
            Player.Stop();
            
            foreach (Control ctl in pnlAnswers.Controls)
            {
                if (ctl is ucTextBox)
                {
                    var uc = ctl as ucTextBox;
                    var item = new UserAnswerInfo();
                    var info = uc.Tag as QuestionInfo;
                    item.Date = DateTime.Now;
                    item.AchievementID = AchievementInfo.ID;
                    item.AnswerID = info.AnswerID;
                    item.QuestionID = info.ID;
                    item.Answer = uc.Answer;
                    // Each answer is passed with its question ID, so pressing OK again sends the
                    // same key with the box's current text.
                    AchievementInfo.AddOrUpdate(info.ID, item);
                }
            }
        }

        private void Player_StatusChanged(object sender, PlayEventArgs e)
        {
            if(e.Status == PalyStatus.StoperEnd)
            {
                // Invoke runs the enabling of OK on the control's own thread, whichever thread
                // raised the player event.
                Invoke(new Action<Control>(ctl => ctl.Enabled = true), btnOk);
            }
        }

        private void KeyUpMethod(object sender, KeyEventArgs e)
        {
        }
    }
}
