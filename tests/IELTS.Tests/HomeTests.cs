/*
 * Drives the main window through its home page, the book shelf and the test list, and checks both
 * the controls shown and the rows left in the exam database's ielts_achievement table. Each test
 * opens a frmMain and acts on it through clicks and GoTo calls. Each test closes the form in a
 * finally block, so a failed assertion still lets the window go. Count reads the database and
 * backs the checks on started, finished and deleted tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.DAL;
using IELTS.UI;
using IELTS.UI.Books;
using IELTS.UI.Home;
using IELTS.UI.Tests;
using Xunit;

namespace IELTS.Tests
{
    public class HomeTests
    {
        /// <summary>
        /// Counts the rows of ielts_achievement that match the given SQL condition, which is pasted
        /// into the query as it is; "1=1" counts every row. The scalar comes back as an object,
        /// hence the conversion.
        /// </summary>
        private static int Count(string where)
        {
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(SQLiteHelper.ExamConnection, "select count(1) from ielts_achievement where " + where, null));
        }

        [Fact]
        public void FirstStartWritesExamDbAndHomeHidesTheRecentBlock()
        {
            // Deleting Exam.db before the window exists makes this a first start. The wait below
            // passes only if showing the form writes the database file again.
            File.Delete(Path.Combine(Application.StartupPath, "Exam.db"));
            frmMain form = new frmMain();
            form.Show();
            try
            {
                Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(Application.StartupPath, "Exam.db"))));
                Ui.Pump(300);
                Assert.IsType<ucHome>(Ui.Current(form));
                // With no finished test, the home page hides its recent-test label and the
                // business layer reports no latest test.
                Assert.False(Ui.Find<Label>(form, "lbLatest").Visible);
                Assert.Null(Singleton<TestBLL>.Instance.GetLatelyTest());
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void HomeShowsTheLatestFinishedTestWithItsLocalDate()
        {
            frmMain form = Ui.Start();
            try
            {
                // The test is finished after the home page was built, so the trip to the shelf and
                // back is what gives a new home page the chance to show it.
                TestData.FinishTest("C9", "1", 0);
                Ui.Click(Ui.Find<Control>(form, "btnStart"));
                Ui.Click(form.btnGoBack);
                Label latest = Ui.Find<Label>(form, "lbLatest");
                Assert.True(latest.Visible);
                // The label shows today's month and day with two digits each, then two spaces,
                // then the book and test name.
                Assert.Equal(DateTime.Now.ToString("MM/dd") + "  剑桥9-Test1", latest.Text);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ShelfShowsProgressSlidesBetweenPagesAndReturnsHome()
        {
            frmMain form = Ui.Start();
            try
            {
                TestData.FinishTest("C9", "1", 0);
                Ui.Click(Ui.Find<Control>(form, "btnStart"));
                ucBooks books = Assert.IsType<ucBooks>(Ui.Current(form));
                ucBookList list = Ui.Field<ucBookList>(books, "books");
                Dictionary<string, PictureBox> percents = Ui.Field<Dictionary<string, PictureBox>>(list, "_Percents");
                // One finished test of book 9 gives its progress picture the string tag "25",
                // while book 8, never touched, stays at "0".
                Assert.Equal("25", percents["9"].Tag);
                Assert.Equal("0", percents["8"].Tag);
                Ui.Click(Ui.Find<Control>(books, "btnNext"));
                // Next slides the list left by one form width, and the previous-page button slides
                // it back to 0.
                Assert.Equal(-form.Width, list.Left);
                Ui.Click(Ui.Find<Control>(books, "btnPer"));
                Assert.Equal(0, list.Left);
                Ui.Click(form.btnGoBack);
                Assert.IsType<ucHome>(Ui.Current(form));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void TestListAsksBeforeStartingAndCancelStays()
        {
            frmMain form = Ui.Start();
            try
            {
                Ui.Click(Ui.Find<Control>(form, "btnStart"));
                ucBookList list = Ui.Field<ucBookList>(Ui.Current(form), "books");
                // Covers are keyed by book number, so key "9" is book C9.
                Ui.Click(Ui.Field<Dictionary<string, PictureBox>>(list, "_Covers")["9"]);
                ucTestList tests = Assert.IsType<ucTestList>(Ui.Current(form));
                Assert.Equal("C9", tests.Book);
                Panel test1 = Ui.Field<Panel[]>(tests, "_Items")[0];
                // Cancelling the start prompt must keep the same test list and write no
                // ielts_achievement row. Only continuing writes one unfinished row for C9 Test 1.
                string message = Ui.Answer("取消", () => Ui.Click(test1));
                Assert.Equal("您将进入真题模拟考试，准备好后开始考试。", message);
                Assert.Same(tests, Ui.Current(form));
                Assert.Equal(0, Count("1=1"));
                Ui.Answer("继续", () => Ui.Click(test1));
                Assert.IsType<IELTS.UI.Listening.ucTryHeadset>(Ui.Current(form));
                Assert.Equal(1, Count("book='C9' and test='1' and finish=0"));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void FinishedTestOpensItsTranscriptAndHomeDeletesUnfinishedTests()
        {
            frmMain form = Ui.Start();
            try
            {
                // Test 2 is finished and test 3 is only started, which leaves one finished row and
                // one unfinished row.
                TestData.FinishTest("C9", "2", 1);
                Singleton<TestBLL>.Instance.StarTest("C9", "3");
                form.GoTo(new ucTestList("C9"));
                ucTestList tests = (ucTestList)Ui.Current(form);
                PictureBox[] finishes = Ui.Field<PictureBox[]>(tests, "_Finishes");
                // Test 1 was never finished, so its finish picture has no tag, while the picture
                // of test 2 opens its transcript.
                Assert.Null(finishes[0].Tag);
                Ui.Click(finishes[1]);
                Assert.IsType<IELTS.UI.Reports.ucTranscripts>(Ui.Current(form));
                Ui.Click(form.btnGoBack);
                Assert.Same(tests, Ui.Current(form));
                // Building a new home page removes the unfinished row of test 3 and keeps the
                // finished one.
                form.GoTo(new ucHome());
                Assert.Equal(0, Count("finish=0"));
                Assert.Equal(1, Count("finish=1"));
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
