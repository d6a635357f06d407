/*
 * Checks the transcript of a finished test and the pages around it: the band menu, the
 * per-question tables of listening and reading, the writing and speaking reports, the history list
 * and the feedback page. OpenTranscript saves a finished paper with a chosen number of right
 * listening and reading answers, an essay per writing task and a recording file per speaking part,
 * then opens its transcript from the test list. Choose and Shown then pick a menu item and return
 * the single report in pnlContent. Recordings play through the shared ZPlay.Instance, so the tests
 * check its status and its static event lists when a report or the window goes away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IELTS.Audio;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.DAL;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI;
using IELTS.UI.Feedback;
using IELTS.UI.Home;
using IELTS.UI.Reports;
using IELTS.UI.Tests;
using Xunit;
using MenuItem = IELTS.UI.Common.MenuItem;

namespace IELTS.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Finishes the sample test with the first answers of listening and reading right, an essay a
        /// task and a two-second recording a speaking part, and opens its transcript from the test list.
        /// </summary>
        private static ExaPaperInfo OpenTranscript(frmMain form, int listeningRight, int readingRight)
        {
            ExaPaperInfo paper = Singleton<TestBLL>.Instance.StarTest("C9", "1");
            // Each count is used up in the order of paper.Questions. With 3, the first three
            // questions of that kind get their right answer, and every later one gets "wrong" once
            // the counter reaches 0 and keeps falling.
            Dictionary<string, int> right = new Dictionary<string, int> { { "listening", listeningRight }, { "reading", readingRight } };
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Record"));
            foreach (QuestionInfo q in paper.Questions)
            {
                // Questions that are neither listening, reading nor speaking, the writing tasks
                // here, get "Essay of task " plus their section.
                string answer = "Essay of task " + q.Section;
                if (right.ContainsKey(q.Classify))
                {
                    answer = right[q.Classify]-- > 0 ? TestData.RightAnswer(q.AnswerID) : "wrong";
                }
                else if (q.Classify == "speaking")
                {
                    // A speaking answer is the file name made of the paper ID, the section and
                    // ".aac". A matching two-second recording is written into the Record folder
                    // under the start-up path.
                    answer = paper.ID + "-" + q.Section + ".aac";
                    File.WriteAllBytes(Path.Combine(Application.StartupPath, "Record/" + answer), Wave(2));
                }
                // Every question gets a saved answer before EndTest.
                paper.AddOrUpdate(q.ID, new UserAnswerInfo { Date = DateTime.Now, QuestionID = q.ID, AnswerID = q.AnswerID, Answer = answer, AchievementID = paper.ID });
            }
            Assert.True(Singleton<TestBLL>.Instance.EndTest(paper));
            form.GoTo(new ucTestList("C9"));
            // Index 0 is test 1, the test just finished.
            Ui.Click(Ui.Field<PictureBox[]>(Ui.Current(form), "_Finishes")[0]);
            return paper;
        }

        /// <summary>
        /// A silent WAVE PCM file, 8 kHz 16-bit mono, as the recorder writes them.
        /// </summary>
        private static byte[] Wave(int seconds)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            // 8000 samples a second at 2 bytes each makes 16000 bytes a second, so two seconds
            // give 32000 data bytes.
            int data = seconds * 16000;
            // The chunk size after the first field is 36 header bytes plus the data, 32036 for two
            // seconds, and the format chunk that follows is 16 bytes long.
            w.Write(0x46464952); w.Write(36 + data); w.Write(0x45564157); w.Write(0x20746d66); w.Write(16);
            // Writes PCM format 1, one channel, 8000 Hz, 16000 bytes a second, blocks of 2 bytes
            // and 16 bits a sample, in the order the WAVE format lays them out.
            w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            // Then comes the data chunk's size followed by that many zero bytes, which is silence
            // in 16-bit PCM.
            w.Write(0x61746164); w.Write(data); w.Write(new byte[data]);
            return stream.ToArray();
        }

        private static string RightAnswer(ExaPaperInfo paper, string classify, string section)
        {
            // Finds the single question of a given kind and section, such as writing section 2,
            // and returns its right answer.
            return TestData.RightAnswer(paper.Questions.Single(p => p.Classify == classify && p.Section == section).AnswerID);
        }

        /// <summary>
        /// The report on the right of the transcript.
        /// </summary>
        private static Control Shown(frmMain form)
        {
            // Single fails the test if the panel holds no report or more than one.
            return Ui.Find<Panel>(form, "pnlContent").Controls.Cast<Control>().Single();
        }

        /// <summary>
        /// Opens the Writing or Speaking group under the mouse and clicks one of its items.
        /// </summary>
        private static Control Choose(frmMain form, string group, string item)
        {
            // The Writing and Speaking items are opened by the mouse entering their group, so
            // OnMouseEnter is raised before the click.
            Ui.Raise(Ui.Find<MenuItem>(form, group), "OnMouseEnter", EventArgs.Empty);
            Ui.Click(Ui.Find<MenuItem>(form, item));
            return Shown(form);
        }

        private static float Band(int right)
        {
            return Singleton<TestBLL>.Instance.ComputeListenAndReadScore(right);
        }

        [Fact]
        public void TranscriptMenuShowsBandsFromTheSavedAnswersAndOpensOnListening()
        {
            frmMain form = Ui.Start();
            try
            {
                OpenTranscript(form, 12, 7);
                Assert.IsType<ucTranscripts>(Ui.Current(form));
                // Each menu item shows the band the business layer computes from the right count,
                // then the right count out of the total: 12 of 17 for listening, 7 of 13 for
                // reading.
                Assert.Equal("Listening：" + Band(12) + "(12/17)", Ui.Find<MenuItem>(form, "btnListening").Text);
                Assert.Equal("Reading：" + Band(7) + "(7/13)", Ui.Find<MenuItem>(form, "btnReading").Text);
                // The transcript opens on the Listening report.
                Assert.Equal("Listening", Shown(form).Name);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ListeningAndReadingShowARowPerQuestionWithRightOrWrong()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = OpenTranscript(form, 3, 2);
                foreach (string classify in new[] { "reading", "listening" })
                {
                    Ui.Click(Ui.Find<MenuItem>(form, classify == "reading" ? "btnReading" : "btnListening"));
                    ucReport report = Assert.IsType<ucReport>(Shown(form));
                    // Rows are compared in question-number order, converted to int so that 10
                    // sorts after 9 rather than after 1.
                    List<QuestionInfo> questions = paper.Questions.FindAll(p => p.Classify == classify).OrderBy(p => Convert.ToInt32(p.Question)).ToList();
                    List<UserAnswer> rows = Ui.Property<List<UserAnswer>>(report, "Answers");
                    Assert.Equal(questions.Select(p => p.Question), rows.Select(p => p.Question));
                    Assert.Equal(questions.Select(p => paper.UserAnswerInfos[p.ID].Answer), rows.Select(p => p.Answer));
                    // A right answer may hold several alternatives separated by '|', and the row's
                    // first alternative must be the answer key's.
                    Assert.Equal(questions.Select(p => TestData.RightAnswer(p.AnswerID)), rows.Select(p => p.RightAnswer.Split('|')[0]));
                    // The result column: the right or the wrong mark on each row, nothing below the last.
                    Bitmap table = (Bitmap)report.BackgroundImage;
                    // The table has a 50 px header and 45 px per row, so 17 listening rows need at
                    // least 815 px.
                    Assert.True(report.Height >= 50 + rows.Count * 45);
                    // The result column is sampled at seven-eighths of the width, in the middle of
                    // each row at 50 + i × 45 + 22 (72 for row 0, 117 for row 1). A red channel of
                    // 224 marks a wrong answer and 145 a right one, and 5 px below the last row it
                    // reads 255.
                    Assert.Equal(rows.Select(p => p.Answer == "wrong" ? 224 : 145).Concat(new[] { 255 }), Enumerable.Range(0, rows.Count + 1).Select(i => (int)table.GetPixel(report.Width * 7 / 8, 50 + i * 45 + (i < rows.Count ? 22 : 5)).R));
                    // The right rows match the counts passed in: 2 for reading and 3 for
                    // listening.
                    Assert.Equal(classify == "reading" ? 2 : 3, rows.Count(p => p.Right));
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void WritingTasksShowTheirPictureTheEssayAndTheModelAnswer()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = OpenTranscript(form, 0, 0);
                foreach (string task in new[] { "1", "2" })
                {
                    WriteReportControl report = Assert.IsType<WriteReportControl>(Choose(form, "btnWriting", "btnTask" + task));
                    // Each task report shows its task's question picture, the essay saved for that
                    // section and the model answer of the writing question.
                    Assert.Equal(TestData.ImageSize("\\Question\\C9\\T1\\Writing\\C9-T1-T" + task + ".jpg"), Ui.Property<Image>(report, "QuestionImage").Size);
                    Assert.Equal("Essay of task " + task, Ui.Property<string>(report, "Answer"));
                    Assert.Equal(RightAnswer(paper, "writing", task), Ui.Property<string>(report, "RightAnswer"));
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void SpeakingPartsPlayTheirRecordingAndAnotherItemStopsIt()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = OpenTranscript(form, 0, 0);
                foreach (string part in new[] { "1", "2", "3" })
                {
                    ucSpeakingReport report = Assert.IsType<ucSpeakingReport>(Choose(form, "btnSpeaking", "btnPart" + part));
                    Assert.Equal(TestData.ImageSize("\\Question\\C9\\T1\\Speaking\\C9-T1-S" + part + ".jpg"), Ui.Property<Image>(report, "QuestionImg").Size);
                    // Each part report shows its question image and the answer keys of its
                    // speaking question.
                    Assert.Equal(RightAnswer(paper, "speaking", part), Ui.Property<string>(report, "AnswerKeys"));
                    Label time = Ui.Find<Label>(report, "lbTimes");
                    // The two-second recording shows 00:02 before playing and counts down to 00:01
                    // while the bar moves.
                    Assert.Equal("00:02", time.Text);
                    Ui.Click(Ui.Find<PictureBox>(report, "btnPlay"));
                    Assert.Equal(PalyStatus.Play, ZPlay.Instance.Status);
                    Assert.True(Ui.WaitFor(() => time.Text == "00:01" && Ui.Find<SkinBar>(report, "PlayBar").DefaultValue > 0, 1500));
                    // A second click pauses the recording and a third plays it again.
                    Ui.Click(Ui.Find<PictureBox>(report, "btnPlay"));
                    Assert.NotEqual(PalyStatus.Play, ZPlay.Instance.Status);
                    Ui.Click(Ui.Find<PictureBox>(report, "btnPlay"));
                    Assert.Equal(PalyStatus.Play, ZPlay.Instance.Status);
                }
                // Choosing another report stops the recording.
                Ui.Click(Ui.Find<MenuItem>(form, "btnListening"));
                Assert.Equal(PalyStatus.Stop, ZPlay.Instance.Status);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void TasksAndPartsWithoutAnAnswerShowNoReport()
        {
            frmMain form = Ui.Start();
            try
            {
                // This test is finished through TestData.FinishTest, and its writing and speaking
                // items each leave pnlContent empty.
                TestData.FinishTest("C9", "1", 1);
                form.GoTo(new ucTestList("C9"));
                Ui.Click(Ui.Field<PictureBox[]>(Ui.Current(form), "_Finishes")[0]);
                foreach (string item in new[] { "btnTask1", "btnTask2", "btnPart1", "btnPart2", "btnPart3" })
                {
                    Ui.Raise(Ui.Find<MenuItem>(form, item.StartsWith("btnTask") ? "btnWriting" : "btnSpeaking"), "OnMouseEnter", EventArgs.Empty);
                    Ui.Click(Ui.Find<MenuItem>(form, item));
                    Assert.Empty(Ui.Find<Panel>(form, "pnlContent").Controls);
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ASpeakingReportClosedWithTheWindowIsLetGoByThePlayer()
        {
            frmMain form = Ui.Start();
            try
            {
                OpenTranscript(form, 0, 0);
                Control report = Choose(form, "btnSpeaking", "btnPart1");
                // Disposing the window must take the report's handlers off the player's static
                // events. Each event's backing field is read by reflection and may be null when
                // nothing is subscribed.
                form.Dispose();
                foreach (string name in new[] { "StatusChanged", "TimesChanged" })
                {
                    Delegate handler = (Delegate)typeof(ZPlay.Instance).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                    Assert.True(handler == null || handler.GetInvocationList().All(p => p.Target != report));
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void BackLeavesTheTranscriptAndStopsTheRecording()
        {
            frmMain form = Ui.Start();
            try
            {
                OpenTranscript(form, 0, 0);
                // Going back while a recording plays returns to the test list and stops the
                // player.
                Ui.Click(Ui.Find<PictureBox>(Choose(form, "btnSpeaking", "btnPart1"), "btnPlay"));
                Assert.Equal(PalyStatus.Play, ZPlay.Instance.Status);
                Ui.Click(form.btnGoBack);
                Assert.IsType<ucTestList>(Ui.Current(form));
                Assert.Equal(PalyStatus.Stop, ZPlay.Instance.Status);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void HistoryListsFinishedTestsAndCheckOpensTheirTranscript()
        {
            frmMain form = Ui.Start();
            try
            {
                // The first test has 12 right listening answers and the second 3, with eight more
                // in between. The different counts let each transcript be told apart.
                ExaPaperInfo first = TestData.FinishTest("C9", "1", 12);
                // Ten tests fill more rows than the history's designed 540 px hold.
                for (int n = 0; n < 8; n++)
                {
                    TestData.FinishTest("C9", "1", 0);
                }
                ExaPaperInfo second = TestData.FinishTest("C9", "1", 3);
                form.GoTo(new ucHome());
                // The home page's layout holds a single SkinButton, which opens the history list.
                Ui.Click(Ui.Find<Panel>(form, "pnlLayout").Controls.OfType<SkinButton>().Single());
                ucHistoryList list = Assert.IsType<ucHistoryList>(Ui.Current(form));
                // Labels are named "Check" or "Content" plus the achievement ID. The first test's
                // row parent must be tall enough to hold every one of its labels.
                Control history = Ui.Find<Label>(list, "Check" + first.ID).Parent;
                Assert.All(history.Controls.OfType<Label>(), p => Assert.True(p.Bottom <= history.Height));
                foreach (ExaPaperInfo paper in new[] { first, second })
                {
                    Assert.Equal("IELTSC9-TEST1", Ui.Find<Label>(list, "Content" + paper.ID).Text);
                    Ui.Click(Ui.Find<Label>(list, "Check" + paper.ID));
                    Assert.IsType<ucTranscripts>(Ui.Current(form));
                    // Each Check opens the transcript of that achievement, recognised by its
                    // listening count, and back returns to the same history list instance.
                    Assert.Equal("Listening：" + Band(paper == first ? 12 : 3) + "(" + (paper == first ? 12 : 3) + "/17)", Ui.Find<MenuItem>(form, "btnListening").Text);
                    Ui.Click(form.btnGoBack);
                    Assert.Same(list, Ui.Current(form));
                }
                // A second back, from the history list, returns home.
                Ui.Click(form.btnGoBack);
                Assert.IsType<ucHome>(Ui.Current(form));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void HistoryTestNameAsksAndStartsThatTestAgain()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = TestData.FinishTest("C9", "1", 0);
                form.GoTo(new ucHistoryList());
                // Clicking a test name shows the start prompt. Continuing opens the headset check
                // and writes one unfinished C9 Test 1 row.
                string message = Ui.Answer("继续", () => Ui.Click(Ui.Find<Label>(form, "Content" + paper.ID)));
                Assert.Equal("您将进入真题模拟考试，准备好后开始考试。", message);
                Assert.IsType<IELTS.UI.Listening.ucTryHeadset>(Ui.Current(form));
                // The scalar here is a 64-bit integer, hence 1L.
                Assert.Equal(1L, SQLiteHelper.ExecuteScalar(SQLiteHelper.ExamConnection, "select count(1) from ielts_achievement where finish=0 and book='C9' and test='1'", null));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void FeedbackShowsTheGroupNumberAndBackReturnsHome()
        {
            frmMain form = Ui.Start();
            try
            {
                // SkinButton is a PictureBox too, so the feedback entry is picked as the unnamed
                // picture that is not a SkinButton.
                Ui.Click(Ui.Find<Panel>(form, "pnlLayout").Controls.OfType<PictureBox>().Single(p => p.Name == "" && !(p is SkinButton)));
                ucFeedback feedback = Assert.IsType<ucFeedback>(Ui.Current(form));
                TextBox number = Ui.Find<TextBox>(feedback, "txtNo");
                // The group number box must be visible, and its panel must lie wholly inside the
                // page.
                Assert.True(number.Visible && feedback.ClientRectangle.Contains(Ui.Find<Panel>(feedback, "pnlGroup").Bounds));
                Assert.Equal("123456789", number.Text);
                Ui.Click(form.btnGoBack);
                Assert.IsType<ucHome>(Ui.Current(form));
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
