/*
 * Drives the speaking section through the main window as a user would: each test starts the C9
 * test 1 paper, opens it from the test list and expects the microphone check first, then PART 1 to
 * 3. Recording is checked through the WAVE files left in the Record folder beside the runner, the
 * Enabled state of Continue and Next, and ZPlay's shared status. Dialogs are answered by button
 * text through Ui.Answer, and each test closes the window in finally, so the player is released
 * even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IELTS.Audio;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.DAL;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI;
using IELTS.UI.Common;
using IELTS.UI.Speaking;
using IELTS.UI.Tests;
using Xunit;

namespace IELTS.Tests
{
    public class SpeakingTests
    {
        /// <summary>
        /// Folder the recordings are read from; Enter empties it, so every file read later was
        /// written by the current test.
        /// </summary>
        private static readonly string Records = Path.Combine(Application.StartupPath, "Record");

        /// <summary>
        /// The speaking part of C9 / 1 as writing's Next reaches it, the test list behind it.
        /// </summary>
        private static ucTrySpeaking Enter(frmMain form, ExaPaperInfo paper)
        {
            if (Directory.Exists(Records))
            {
                Directory.Delete(Records, true);
            }
            // The paper page is opened after the C9 test list, and after a short pump the content
            // panel must hold the microphone check rather than the paper page itself.
            form.GoTo(new ucTestList("C9"));
            form.GoTo(new ParentControl(paper));
            Ui.Pump(100);
            return Assert.IsType<ucTrySpeaking>(Ui.Current(form));
        }

        /// <summary>
        /// The part the content panel shows, titled "PART n".
        /// </summary>
        private static ucSpeaking Part(frmMain form, int n)
        {
            ucSpeaking part = Assert.IsType<ucSpeaking>(Ui.Current(form));
            // Parts are told apart only by the lbSection label, so a wrong part fails here rather
            // than at a later step.
            Assert.Equal("PART " + n, Ui.Find<Label>(part, "lbSection").Text);
            return part;
        }

        /// <summary>
        /// Two clicks on the screen's recorder, ms apart; gives the time from the first click's start to the second's end.
        /// </summary>
        private static long Record(Control screen, int ms, Action whileRecording = null)
        {
            SkinButton record = Ui.Find<SkinButton>(screen, "btnRecord");
            // The watch starts before the first click and is read after the second, so the result
            // is an upper bound on how long the recorder could have run; callers use it as the top
            // of the allowed file length.
            Stopwatch watch = Stopwatch.StartNew();
            Ui.Click(record);
            (whileRecording ?? (() => { }))();
            Ui.Pump(ms);
            Ui.Click(record);
            return watch.ElapsedMilliseconds;
        }

        /// <summary>
        /// Length in ms of a WAVE PCM file.
        /// </summary>
        private static long WaveLength(string path)
        {
            byte[] d = File.ReadAllBytes(path);
            // Bytes 0-3 must read RIFF and bytes 8-15 WAVEfmt, and the format tag at byte 20 must
            // be 1, plain PCM; files named .aac are checked against this layout.
            Assert.Equal("RIFFWAVEfmt ", Encoding.ASCII.GetString(d, 0, 4) + Encoding.ASCII.GetString(d, 8, 8));
            Assert.Equal(1, BitConverter.ToInt16(d, 20));
            // Data size at byte 40 over the byte rate at byte 28, scaled to ms, which assumes the
            // data chunk directly follows a 16-byte fmt chunk; 48000 bytes at 32000 bytes a second
            // gives 1500.
            return BitConverter.ToInt32(d, 40) * 1000L / BitConverter.ToInt32(d, 28);
        }

        /// <summary>
        /// The colour the control draws in its middle.
        /// </summary>
        private static Color OnScreen(Control control)
        {
            using (Bitmap shot = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(shot, new Rectangle(0, 0, control.Width, control.Height));
                // DrawToBitmap renders the control off screen, so this is what the control paints,
                // not what a covering window shows; only the middle pixel is returned.
                return shot.GetPixel(control.Width / 2, control.Height / 2);
            }
        }

        [Fact]
        public void MicrophoneCheckRecordsTestAacLocksContinueAndPlaysBack()
        {
            frmMain form = Ui.Start();
            try
            {
                ucTrySpeaking check = Enter(form, Singleton<TestBLL>.Instance.StarTest("C9", "1"));
                ucRecorder recorder = Ui.Find<ucRecorder>(check, "Recorder");
                SkinButton next = Ui.Find<SkinButton>(check, "btnContinue");
                // The check defaults to 30 seconds; 1500 ms keeps the test short and gives a known
                // file length.
                Assert.Equal(30000, recorder.MaxRecordLength);
                recorder.MaxRecordLength = 1500;
                Ui.Click(Ui.Find<SkinButton>(recorder, "btnRecord"));
                Assert.False(next.Enabled);
                // The time label must reach 00:01 and the bar at least 1000 before the recorder
                // stops by itself at the limit, which re-enables Continue.
                Assert.True(Ui.WaitFor(() => Ui.Find<Label>(recorder, "lbTimes").Text == "00:01", 2000));
                Assert.True(Ui.Find<SkinBar>(recorder, "RecordBar").DefaultValue >= 1000);
                Assert.True(Ui.WaitFor(() => next.Enabled, 2000));
                // Stopping at the limit must leave exactly 1500 ms of audio in test.aac.
                Assert.Equal(1500, WaveLength(Path.Combine(Records, "test.aac")));
                Ui.Click(Ui.Find<PictureBox>(recorder, "btnPlay"));
                // Playback keeps Continue disabled until it ends; 3 seconds leaves room for the
                // 1.5 seconds of audio.
                Assert.Equal(PalyStatus.Play, ZPlay.Instance.Status);
                Assert.False(next.Enabled);
                Assert.True(Ui.WaitFor(() => next.Enabled, 3000));
                Ui.Click(next);
                Part(form, 1);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void EachPartShowsItsPictureAndRecordsItsWaveFileWhileNextWaits()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = Singleton<TestBLL>.Instance.StarTest("C9", "1");
                Ui.Click(Ui.Find<SkinButton>(Enter(form, paper), "btnContinue"));
                for (int n = 1; n <= 3; n++)
                {
                    ucSpeaking part = Part(form, n);
                    // Each part must hold exactly one picture in pnlLeft; Single fails on none or
                    // more.
                    PictureBox picture = Ui.Find<Panel>(part, "pnlLeft").Controls.OfType<PictureBox>().Single();
                    Ui.Pump(100);
                    Bitmap image = (Bitmap)picture.Image;
                    // The middle pixel of the source image must match what the picture box paints
                    // in its middle.
                    Assert.Equal(image.GetPixel(image.Width / 2, image.Height / 2), OnScreen(picture));
                    SkinButton next = Ui.Find<SkinButton>(part, "btnNext");
                    // Next must stay disabled while recording and be enabled again once the second
                    // click stops it.
                    long most = Record(part, 300, () => Assert.False(next.Enabled));
                    Assert.True(next.Enabled);
                    // The file is named from the paper ID and part number and must hold at least
                    // the 300 ms pumped and no more than the measured time.
                    Assert.InRange(WaveLength(Path.Combine(Records, paper.ID + "-" + n + ".aac")), 300, most);
                    // Part 3's Next ends the whole test with a dialog, so the loop stops before
                    // it.
                    if (n < 3)
                    {
                        Ui.Click(next);
                    }
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void EnterGoesOnOnlyWhenNotRecording()
        {
            frmMain form = Ui.Start();
            try
            {
                Ui.Click(Ui.Find<SkinButton>(Enter(form, Singleton<TestBLL>.Instance.StarTest("C9", "1")), "btnContinue"));
                ucSpeaking part = Part(form, 1);
                // Enter is raised on the form itself mid-recording and must leave the same part in
                // place; once recording stops, the same key moves on to part 2.
                Record(part, 50, () =>
                {
                    Ui.Raise(form, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                    Assert.Same(part, Ui.Current(form));
                });
                Ui.Raise(form, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                Part(form, 2);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void NextWithoutRecordingAsksAndReturnStays()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = Singleton<TestBLL>.Instance.StarTest("C9", "1");
                Ui.Click(Ui.Find<SkinButton>(Enter(form, paper), "btnContinue"));
                ucSpeaking part = Part(form, 1);
                // Next with nothing recorded opens a question dialog; choosing 返回 must keep part 1
                // and store no answer on the paper.
                string message = Ui.Answer("返回", () => Ui.Click(Ui.Find<SkinButton>(part, "btnNext")));
                Assert.Equal("系统检测答题卡未检测到答案，是否进入下一提考试？", message);
                Assert.Same(part, Ui.Current(form));
                Assert.Empty(paper.UserAnswerInfos);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void AfterPartThreeTheWholeTestIsSavedAndItsTranscriptOpens()
        {
            frmMain form = Ui.Start();
            try
            {
                ExaPaperInfo paper = Singleton<TestBLL>.Instance.StarTest("C9", "1");
                // Answering every non-speaking question first lets the saved rows be counted
                // against all of the paper's questions.
                foreach (QuestionInfo q in paper.Questions.Where(p => p.Classify != "speaking"))
                {
                    paper.AddOrUpdate(q.ID, new UserAnswerInfo { Date = DateTime.Now, QuestionID = q.ID, AnswerID = q.AnswerID, Answer = "a", AchievementID = paper.ID });
                }
                Ui.Click(Ui.Find<SkinButton>(Enter(form, paper), "btnContinue"));
                string message = null;
                for (int n = 1; n <= 3; n++)
                {
                    ucSpeaking part = Part(form, n);
                    Record(part, 50);
                    // Only the last dialog's text is kept, the one opened by part 3's Next.
                    message = Ui.Answer("确定", () => Ui.Click(Ui.Find<SkinButton>(part, "btnNext")));
                }
                Assert.Equal("考试结束！", message);
                Assert.IsType<IELTS.UI.Reports.ucTranscripts>(Ui.Current(form));
                // Enter on the transcript no longer reaches part 3, which would end the test again.
                Assert.Null(Ui.Answer("确定", () => Ui.Raise(form, "OnKeyUp", new KeyEventArgs(Keys.Enter))));
                // finish must be 1, and every question, speaking parts included, must have an
                // answer row for this paper.
                Assert.Equal(1L, SQLiteHelper.ExecuteScalar(SQLiteHelper.ExamConnection, "select finish from ielts_achievement where id=@id", new System.Data.SQLite.SQLiteParameter("@id", paper.ID)));
                Assert.Equal((long)paper.Questions.Count, SQLiteHelper.ExecuteScalar(SQLiteHelper.ExamConnection, "select count(distinct question_id) from ielts_user_answer where achievement_id=@id", new System.Data.SQLite.SQLiteParameter("@id", paper.ID)));
                // A speaking answer is stored as the recording's file name, paper ID and part
                // number, not as a path.
                Assert.Equal(paper.ID + "-3.aac", SQLiteHelper.ExecuteScalar(SQLiteHelper.ExamConnection, "select answer from ielts_user_answer where answer like '%-3.aac'", null));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void APartClosedWhileRecordingIsNoLongerCalledByThePlayer()
        {
            frmMain form = Ui.Start();
            try
            {
                Ui.Click(Ui.Find<SkinButton>(Enter(form, Singleton<TestBLL>.Instance.StarTest("C9", "1")), "btnContinue"));
                // Disposing the form while part 1 records and then stopping the player must still
                // reach Stop; the closed part is expected to be detached from the player.
                Ui.Click(Ui.Find<SkinButton>(Part(form, 1), "btnRecord"));
                form.Dispose();
                ZPlay.Instance.StopPlayback();
                Assert.Equal(PalyStatus.Stop, ZPlay.Instance.Status);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ExitAsksThenStopsThePlayerAndReturnsToTheTestList()
        {
            frmMain form = Ui.Start();
            try
            {
                Ui.Click(Ui.Find<SkinButton>(Enter(form, Singleton<TestBLL>.Instance.StarTest("C9", "1")), "btnContinue"));
                ucSpeaking part = Part(form, 1);
                Ui.Click(Ui.Find<SkinButton>(part, "btnRecord"));
                // Answering 取消 must keep the part and leave the player in Lock, its state while
                // recording; answering 退出 then stops it and returns to the test list.
                string message = Ui.Answer("取消", () => Ui.Click(form.btnGoBack));
                Assert.Equal("退出考试将不会保存答题记录，确定退出考试吗？", message);
                Assert.Same(part, Ui.Current(form));
                Assert.Equal(PalyStatus.Lock, ZPlay.Instance.Status);
                Ui.Answer("退出", () => Ui.Click(form.btnGoBack));
                Assert.Equal(PalyStatus.Stop, ZPlay.Instance.Status);
                Assert.IsType<ucTestList>(Ui.Current(form));
                // With the test left, Enter on the list must open no dialog.
                Assert.Null(Ui.Answer("返回", () => Ui.Raise(form, "OnKeyUp", new KeyEventArgs(Keys.Enter))));
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
