/*
 * Walks through the listening part of C9 Test 1: the headset check, the SECTION pages with their
 * pictures, answer boxes and audio player, the volume bar, and leaving the exam. Headset and
 * Section1 bring each test to its starting page the way a user would, through the test list and
 * its start prompt. Player state is read from the shared ZPlay.Instance, whose status, events and
 * engine volume belong to no single page. That is why pause, exit and volume are checked against
 * it rather than against a page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IELTS.Audio;
using IELTS.DataAccess.Domain;
using IELTS.SkinControl;
using IELTS.UI;
using IELTS.UI.Common;
using IELTS.UI.Listening;
using IELTS.UI.Tests;
using Xunit;

namespace IELTS.Tests
{
    public class ListeningTests
    {
        /// <summary>
        /// The headset check of C9 Test 1, reached through the test list.
        /// </summary>
        private static ucTryHeadset Headset(frmMain form)
        {
            // Continuing at the start prompt of the first test item creates the achievement and
            // opens the headset page.
            form.GoTo(new ucTestList("C9"));
            Panel test1 = Ui.Field<Panel[]>(Ui.Current(form), "_Items")[0];
            Ui.Answer("继续", () => Ui.Click(test1));
            return (ucTryHeadset)Ui.Current(form);
        }

        /// <summary>
        /// SECTION 1, through Continue's own handler (the headset test plays the test sound through).
        /// </summary>
        private static ucListening Section1(frmMain form)
        {
            Ui.Click(Ui.Find<SkinButton>(Headset(form), "btnContinue"));
            return (ucListening)Ui.Current(form);
        }

        private static int Volume()
        {
            // Reads the engine out of a non-public static field of ZPlay.Instance and returns its
            // left volume, so the tests can see what the volume bar set.
            object engine = typeof(ZPlay.Instance).GetField("engine", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return Ui.Field<int>(engine, "leftVolume");
        }

        [Fact]
        public void HeadsetCheckPlaysTheTestSoundThenContinueAndEnterOpenSection1()
        {
            frmMain form = Ui.Start();
            try
            {
                ucTryHeadset headset = Headset(form);
                SkinButton play = Ui.Find<SkinButton>(headset, "btnTryTest"), next = Ui.Find<SkinButton>(headset, "btnContinue");
                SkinBar bar = Ui.Find<SkinBar>(headset, "PlayerBar");
                // Continue stays disabled until the test sound has been played.
                Assert.False(next.Enabled);
                Ui.Click(play);
                Assert.Equal("Playing", play.Text);
                // Audio\test.mp3 lasts 4049 ms.
                Assert.Equal(4049, bar.MaxValue);
                // While the sound plays, the play button is disabled and reads "Playing", and the
                // bar's maximum is the file's length in milliseconds.
                Assert.False(play.Enabled);
                Assert.True(Ui.WaitFor(() => bar.DefaultValue > 0, 1000));
                // Enter during playback must not leave the page, because Continue is still
                // disabled.
                Ui.Raise(form, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                Assert.Same(headset, Ui.Current(form));
                // The wait allows 6000 ms for the 4049 ms sound to end. After that Play comes back
                // and Continue is enabled, so the same Enter key now opens SECTION 1.
                Assert.True(Ui.WaitFor(() => play.Text == "Play", 6000));
                Assert.True(play.Enabled && next.Enabled);
                Ui.Raise(form, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                Assert.IsType<ucListening>(Ui.Current(form));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void Section1ShowsPictureAndAnswerBoxesAndPlaysItsPartsAsOneTrackThatPauses()
        {
            frmMain form = Ui.Start();
            try
            {
                ucListening page = Section1(form);
                Assert.Equal("SECTION 1", Ui.Find<Label>(page, "lbSection").Text);
                Assert.Equal("Question 1-3", Ui.Find<Label>(page, "lbQuestion").Text);
                Assert.NotNull(Ui.Find<Panel>(page, "pnlLeft").Controls.OfType<PictureBox>().Single().Image);
                // Section 1 opens on questions 1 to 3, with a picture on the left and one box per
                // question, numbered in order.
                Assert.Equal(new[] { 1, 2, 3 }, Ui.Find<Panel>(page, "pnlAnswers").Controls.OfType<ucTextBox>().Select(p => p.AnswerNo));
                ucPlayer player = Ui.Find<ucPlayer>(page, "Player");
                SkinBar bar = Ui.Find<SkinBar>(player, "PlayBar");
                Label left = Ui.Find<Label>(player, "lbTimes");
                // C9-T1-S1-P1-A.aac (3065 ms) and C9-T1-S1-P1.aac (6084 ms), no -B part.
                Assert.Equal(9149, bar.MaxValue);
                // The remaining-time label counts down over the whole 9149 ms track, not one part
                // of it, so it shows 00:08 within the first 1.5 s.
                Assert.True(Ui.WaitFor(() => left.Text == "00:08", 1500));
                Assert.True(Ui.WaitFor(() => bar.DefaultValue > 3300 && ZPlay.Instance.Status == PalyStatus.Play, 5000));
                // Past 3300 ms the second part is playing without a stop in between, and 9149 −
                // 3300 leaves under six seconds, shown as 00:05.
                Assert.Equal("00:05", left.Text);
                List<PalyStatus> changes = new List<PalyStatus>();
                ZPlay.Instance.StatusChanged += (s, e) => changes.Add(e.Status);
                // Clicking play in the middle of the track pauses the player and shows the pause
                // prompt. Answering the prompt resumes playback, so the recorded status changes
                // are exactly Pause then Play.
                Assert.Equal("考试暂停！", Ui.Answer("返回", () => Ui.Click(Ui.Find<PictureBox>(player, "btnPlay"))));
                Assert.Equal("Pause Play", string.Join(" ", changes));
                int at = bar.DefaultValue;
                // The bar must move again after the prompt, which shows that playback really
                // resumed.
                Assert.True(Ui.WaitFor(() => bar.DefaultValue > at, 1000));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ResizeDisposesTheOldPictureAndPlayingAgainStartsTheTimeAnewOrNothingWithoutParts()
        {
            frmMain form = Ui.Start();
            try
            {
                ucListening page = Section1(form);
                PictureBox picture = Ui.Find<Panel>(page, "pnlLeft").Controls.OfType<PictureBox>().Single();
                // Narrowing the window rebuilds the left picture: the old PictureBox is disposed
                // and a new one with an image takes its place.
                form.Width -= 100;
                Assert.True(picture.IsDisposed);
                Assert.NotNull(Ui.Find<Panel>(page, "pnlLeft").Controls.OfType<PictureBox>().Single().Image);
                ucPlayer player = Ui.Find<ucPlayer>(page, "Player");
                Label left = Ui.Find<Label>(player, "lbTimes");
                // Into the second part, after C9-T1-S1-P1-A.aac (3065 ms).
                Assert.True(Ui.WaitFor(() => Ui.Find<SkinBar>(player, "PlayBar").DefaultValue > 3300, 5000));
                // Playing the paragraph again from its base path restarts the countdown at 00:08,
                // even though the track had already passed 3300 ms.
                player.Play(Application.StartupPath + "\\Audio\\C9\\T1\\S1\\C9-T1-S1-P1");
                Assert.True(Ui.WaitFor(() => left.Text == "00:08", 1500));
                // P9 has no audio parts, so Play starts nothing and the player stays stopped.
                player.Play(Application.StartupPath + "\\Audio\\C9\\T1\\S1\\C9-T1-S1-P9");
                Assert.Equal(PalyStatus.Stop, ZPlay.Instance.Status);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void OkSavesTheTypedAnswersAndEmptyBoxesAsEmptyAnswers()
        {
            frmMain form = Ui.Start();
            try
            {
                ucListening page = Section1(form);
                ucTextBox[] boxes = Ui.Find<Panel>(page, "pnlAnswers").Controls.OfType<ucTextBox>().ToArray();
                Ui.Find<TextBox>(boxes[0], "txtAnswer").Text = "Jones";
                Ui.Click(Ui.Find<SkinButton>(page, "btnOk"));
                Assert.True(Ui.Find<SkinButton>(page, "btnNext").Enabled);
                // Answers are keyed by the question ID kept in each box's Tag. Blank boxes are
                // saved as empty strings, not left out.
                Assert.Equal(new[] { "Jones", "", "" }, boxes.Select(p => page.AchievementInfo.UserAnswerInfos[((QuestionInfo)p.Tag).ID].Answer));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void NextGoesThroughParagraphsAndSectionsThenAsksBeforeOpeningReading()
        {
            frmMain form = Ui.Start();
            try
            {
                ucListening page = Section1(form);
                // Each Next opens a new page, so the current page is read again after the click.
                // Ok is clicked first on every page, as in the test above, where Next is enabled
                // after Ok.
                foreach (string shown in new[] { "SECTION 1 Question 4-5", "SECTION 2 Question 11-14", "SECTION 3 Question 21-24", "SECTION 4 Question 31-34" })
                {
                    Ui.Click(Ui.Find<SkinButton>(page, "btnOk"));
                    Ui.Click(Ui.Find<SkinButton>(page, "btnNext"));
                    page = (ucListening)Ui.Current(form);
                    Assert.Equal(shown, Ui.Find<Label>(page, "lbSection").Text + " " + Ui.Find<Label>(page, "lbQuestion").Text);
                }
                Ui.Click(Ui.Find<SkinButton>(page, "btnOk"));
                // Leaving listening asks about Reading Section1. Answering back keeps the last
                // listening page, and only continuing opens the reading page.
                Assert.Equal("即将进入Reading Section1，是否继续考试?", Ui.Answer("返回", () => Ui.Click(Ui.Find<SkinButton>(page, "btnNext"))));
                Assert.Same(page, Ui.Current(form));
                Ui.Answer("继续", () => Ui.Click(Ui.Find<SkinButton>(page, "btnNext")));
                Assert.IsType<IELTS.UI.Reading.ucReading>(Ui.Current(form));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void VolumeBarDragsAndSetsThePlayerVolume()
        {
            frmMain form = Ui.Start();
            try
            {
                Section1(form);
                // The volume control sits directly on the form, not inside the page, which is why
                // the search here is not recursive.
                SkinBar bar = form.Controls.Find("SoundBar", false).Single().Controls.OfType<SkinBar>().Single();
                // The player starts at volume 50. Pressing at x 0 sets it to 0, and dragging to
                // the bar's full width sets it to 100, with the bar's value following.
                Assert.Equal(50, Volume());
                Ui.Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 10, 0));
                Assert.Equal(0, Volume());
                Ui.Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, bar.Width, 10, 0));
                Assert.Equal(100, Volume());
                Assert.Equal(100, bar.DefaultValue);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ExitAsksThenCancelStaysAndExitStopsThePlayerAndReturnsToTheTestList()
        {
            frmMain form = Ui.Start();
            try
            {
                ucListening page = Section1(form);
                // Cancelling the exit prompt keeps the page and leaves the audio playing.
                Assert.Equal("退出考试将不会保存答题记录，确定退出考试吗？", Ui.Answer("取消", () => Ui.Click(form.btnGoBack)));
                Assert.Same(page, Ui.Current(form));
                Assert.Equal(PalyStatus.Play, ZPlay.Instance.Status);
                // Exiting returns to the test list, stops the player and removes the volume bar
                // from the form.
                Ui.Answer("退出", () => Ui.Click(form.btnGoBack));
                Assert.IsType<ucTestList>(Ui.Current(form));
                Assert.Equal(PalyStatus.Stop, ZPlay.Instance.Status);
                Assert.Empty(form.Controls.Find("SoundBar", true));
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
