/*
 * Covers the reading and writing parts of C9 Test 1 and the transcript built from them. Open shows
 * the test list, starts the test through TestBLL and then shows the part a factory builds from the
 * new paper, so the reading and writing pages are reached without going through listening. Type
 * writes answers straight into the inner text boxes. The checks read them back from the paper's
 * UserAnswerInfos, or from the transcript's reports after EndTest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.Domain;
using IELTS.UI;
using IELTS.UI.Common;
using IELTS.UI.Reading;
using IELTS.UI.Reports;
using IELTS.UI.Tests;
using IELTS.UI.Writing;
using MenuItem = IELTS.UI.Common.MenuItem;
using Xunit;

namespace IELTS.Tests
{
    public class ReadingWritingTests
    {
        /// <summary>
        /// The sample test started from its test list (which the start keeps to go back to), at the given part.
        /// </summary>
        private static ExaPaperInfo Open(frmMain form, Func<ExaPaperInfo, IELTS.SkinControl.BaseControl> part)
        {
            form.GoTo(new ucTestList("C9"));
            ExaPaperInfo paper = Singleton<TestBLL>.Instance.StarTest("C9", "1");
            // The factory receives the paper just started, so the part page and the assertions
            // share one ExaPaperInfo and its saved answers.
            form.GoTo(part(paper));
            // A short pump lets the new page lay itself out before the test reads its controls.
            Ui.Pump(100);
            return paper;
        }

        private static void Type(Control box, string text)
        {
            // An answer box keeps its text in "txtAnswer" and any other control in "txt". For a
            // ucTextBox the name becomes "txt" + "Answer".
            Ui.Find<TextBox>(box, "txt" + (box is ucTextBox ? "Answer" : "")).Text = text;
        }

        [Fact]
        public void ReadingTimerCountsDownEachSecondFromAnHour()
        {
            frmMain form = Ui.Start();
            try
            {
                Open(form, p => new IELTS.UI.Reading.ParentControl(p));
                Label time = Ui.Find<Label>(Ui.Find<ucTimer>(form, "ucTimer"), "lbTime");
                // The timer starts at 60:00. After 1.5 s it reads 59:59, and one more second gives
                // 59:58; the extra half second leaves room for the first tick.
                Assert.Equal("60:00", time.Text);
                Ui.Pump(1500);
                Assert.Equal("59:59", time.Text);
                Ui.Pump(1000);
                Assert.Equal("59:58", time.Text);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ReadingShowsEachPassageWithItsBoxesAndNextSavesTheAnswers()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = Open(form, p => new IELTS.UI.Reading.ParentControl(p));
                List<QuestionInfo> questions = paper.Questions.FindAll(p => p.Classify == "reading");
                // These are the four reading pages in order, as section and paragraph: S1 P1, S1
                // P2, S2 P1, S3 P1.
                foreach (string[] passage in new[] { new[] { "1", "1" }, new[] { "1", "2" }, new[] { "2", "1" }, new[] { "3", "1" } })
                {
                    ucReading reading = Assert.IsType<ucReading>(Ui.Current(form));
                    PictureBox picture = Ui.Find<Panel>(reading, "pnlLeft").Controls.OfType<PictureBox>().Single();
                    // Each page's picture must have the size of that passage's image file; for
                    // example, section 1 paragraph 2 maps to C9-T1-S1-P2.jpg.
                    Assert.Equal(TestData.ImageSize(string.Format("\\Question\\C9\\T1\\Reading\\S{0}\\C9-T1-S{0}-P{1}.jpg", passage[0], passage[1])), picture.Image.Size);
                    List<ucTextBox> boxes = Ui.Find<Panel>(reading, "pnlAnswers").Controls.OfType<ucTextBox>().ToList();
                    // The boxes must carry the numbers of the questions of that section and
                    // paragraph, in the order the paper lists them.
                    Assert.Equal(questions.Where(p => p.Section == passage[0] && p.Paragraph == passage[1]).Select(p => Convert.ToInt32(p.Question)), boxes.Select(p => p.AnswerNo));
                    boxes.ForEach(p => Type(p, "answer " + p.AnswerNo));
                    // Next is clicked on every passage except the section 3 one, and each click
                    // must replace the page.
                    if (passage[0] != "3")
                    {
                        Ui.Click(Ui.Find<Control>(reading, "btnNext"));
                        Assert.NotSame(reading, Ui.Current(form));
                    }
                }
                // Once the prompt on the last passage is answered with back, every reading answer
                // is already in the paper, "answer N" for question N.
                Ui.Answer("返回", () => Ui.Click(Ui.Find<Control>(Ui.Current(form), "btnNext")));
                Assert.Equal(questions.Select(p => "answer " + p.Question), questions.Select(p => paper.UserAnswerInfos[p.ID].Answer));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void AfterSectionThreeReadingAsksBeforeWriting()
        {
            frmMain form = Ui.Start();
            try
            {
                Open(form, p => new IELTS.UI.Reading.ParentControl(p));
                // Three clicks of Next pass S1 P1, S1 P2 and S2 P1, which leaves the section 3
                // page.
                for (int i = 0; i < 3; i++)
                {
                    Ui.Click(Ui.Find<Control>(Ui.Current(form), "btnNext"));
                }
                ucReading last = Assert.IsType<ucReading>(Ui.Current(form));
                // Back at the Writing Task1 prompt keeps the last reading page, and continuing
                // opens TASK 1.
                string message = Ui.Answer("返回", () => Ui.Click(Ui.Find<Control>(last, "btnNext")));
                Assert.Equal("即将进入Writing Task1，是否继续考试?", message);
                Assert.Same(last, Ui.Current(form));
                Ui.Answer("继续", () => Ui.Click(Ui.Find<Control>(last, "btnNext")));
                Assert.IsType<ucWriting>(Ui.Current(form));
                Assert.Equal("TASK 1", Ui.Find<Label>(Ui.Current(form), "lbSection").Text);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void WritingCountsWordsSavesEachTaskAndGoesOnToSpeaking()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = Open(form, p => new IELTS.UI.Writing.ParentControl(p));
                // Writing also starts its timer at 60:00.
                Assert.Equal("60:00", Ui.Find<Label>(Ui.Find<ucTimer>(form, "ucTimer"), "lbTime").Text);
                foreach (string task in new[] { "1", "2" })
                {
                    ucWriting writing = Assert.IsType<ucWriting>(Ui.Current(form));
                    Assert.Equal("TASK " + task, Ui.Find<Label>(writing, "lbSection").Text);
                    PictureBox picture = Ui.Find<Panel>(writing, "pnlLeft").Controls.OfType<PictureBox>().Single();
                    Assert.Equal(TestData.ImageSize("\\Question\\C9\\T1\\Writing\\C9-T1-T" + task + ".jpg"), picture.Image.Size);
                    // The double space and the line break both separate words, so "Essay of  task"
                    // plus the task number counts as 4 words.
                    Type(Ui.Find<ucTextView>(writing, "txtAnswer"), "Essay of  task\r\n" + task);
                    Assert.Equal("Words: 4", Ui.Find<Label>(writing, "lbWords").Text);
                    // Task 1's Next moves on with no prompt, so the message is null, while task
                    // 2's asks about Speaking Part1. Each essay is saved exactly as typed, line
                    // break included.
                    string message = Ui.Answer("继续", () => Ui.Click(Ui.Find<Control>(writing, "btnNext")));
                    QuestionInfo question = paper.Questions.Single(p => p.Classify == "writing" && p.Section == task);
                    Assert.Equal("Essay of  task\r\n" + task, paper.UserAnswerInfos[question.ID].Answer);
                    Assert.Equal(task == "2" ? "即将进入Speaking Part1，是否继续考试?" : null, message);
                }
                // After task 2, the current page comes from the speaking namespace.
                Assert.Equal("IELTS.UI.Speaking", Ui.Current(form).GetType().Namespace);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ExitAsksThenRemovesTheTimerAndReturnsToTheTestList()
        {
            frmMain form = Ui.Start();
            try
            {
                // Both parts run in one form, and each exit must take the form back to the test
                // list and remove the timer added to it.
                foreach (Func<ExaPaperInfo, IELTS.SkinControl.BaseControl> part in new Func<ExaPaperInfo, IELTS.SkinControl.BaseControl>[] { p => new IELTS.UI.Reading.ParentControl(p), p => new IELTS.UI.Writing.ParentControl(p) })
                {
                    Open(form, part);
                    Assert.True(form.Controls.ContainsKey("ucTimer"));
                    string message = Ui.Answer("退出", () => Ui.Click(form.btnGoBack));
                    Assert.Equal("退出考试将不会保存答题记录，确定退出考试吗？", message);
                    Assert.IsType<ucTestList>(Ui.Current(form));
                    Assert.False(form.Controls.ContainsKey("ucTimer"));
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void TheTranscriptShowsTheAnswersTypedInReadingAndWriting()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = Open(form, p => new IELTS.UI.Reading.ParentControl(p));
                ucTextBox box = Ui.Find<Panel>(Ui.Current(form), "pnlAnswers").Controls.OfType<ucTextBox>().First();
                // The first reading box gets the right answer to its question, so exactly one
                // reading answer is right.
                string right = TestData.RightAnswer(((QuestionInfo)box.Tag).AnswerID);
                Type(box, right);
                for (int i = 0; i < 3; i++)
                {
                    Ui.Click(Ui.Find<Control>(Ui.Current(form), "btnNext"));
                }
                // Three Nexts reach the last passage, and a fourth, continued at the prompt, opens
                // Writing Task 1.
                Ui.Answer("继续", () => Ui.Click(Ui.Find<Control>(Ui.Current(form), "btnNext")));
                Type(Ui.Find<ucTextView>(Ui.Current(form), "txtAnswer"), "My essay");
                // This Next goes on to task 2 without a prompt, and the test then ends the paper
                // directly.
                Ui.Click(Ui.Find<Control>(Ui.Current(form), "btnNext"));
                Assert.True(Singleton<TestBLL>.Instance.EndTest(paper));
                form.GoTo(new ucTestList("C9"));
                // A new test list shows the now finished test 1, whose finish picture at index 0
                // opens the transcript.
                Ui.Click(Ui.Field<PictureBox[]>(Ui.Current(form), "_Finishes")[0]);
                MenuItem reading = Ui.Find<MenuItem>(form, "btnReading");
                // The menu shows the band for one right answer out of 13 reading questions.
                Assert.Equal("Reading：" + Singleton<TestBLL>.Instance.ComputeListenAndReadScore(1) + "(1/13)", reading.Text);
                Ui.Click(reading);
                List<UserAnswer> rows = Ui.Property<List<UserAnswer>>(Ui.Find<ucReport>(form, "reading"), "Answers");
                // The reading rows hold the typed right answer for the first question and empty
                // answers for the other 12.
                Assert.Equal(new[] { right }.Concat(Enumerable.Repeat("", 12)), rows.Select(p => p.Answer));
                // The Task1 item is reached by raising the mouse entering the Writing menu first.
                Ui.Raise(Ui.Find<MenuItem>(form, "btnWriting"), "OnMouseEnter", EventArgs.Empty);
                Ui.Click(Ui.Find<MenuItem>(form, "btnTask1"));
                Assert.Equal("My essay", Ui.Property<string>(Ui.Find<WriteReportControl>(form, "Task1"), "Answer"));
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
