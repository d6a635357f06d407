/*
 * Checks the test, question and answer business classes against the databases: starting and
 * finishing a test, answer matching, band scores, completion, the latest test, removal of
 * unfinished tests and the JSON each answer type writes. xUnit makes a new instance for each test
 * method, so the constructor's TestData.FreshExam runs before every one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.DAL;
using IELTS.DataAccess.Domain;
using Xunit;

namespace IELTS.Tests
{
    public class DataAccessTests
    {
        public DataAccessTests()
        {
            TestData.FreshExam();
        }

        [Fact]
        public void StartTestInsertsAnUnfinishedRecordWithTheSampleQuestions()
        {
            // A started test has an ID but is not finished, so GetLatelyTest still gives null. The
            // paper holds questions of all four parts.
            ExaPaperInfo paper = Singleton<TestBLL>.Instance.StarTest("C9", "1");
            Assert.True(paper.ID > 0);
            Assert.Null(Singleton<TestBLL>.Instance.GetLatelyTest());
            foreach (string classify in new[] { "listening", "reading", "writing", "speaking" })
            {
                Assert.Contains(paper.Questions, q => q.Classify == classify);
            }
        }

        [Fact]
        public void EndTestSavesAnswersAndReportMarksRightAndWrong()
        {
            // With 2 as the third argument, the report must show exactly two right rows, and each
            // wrong row holds "wrong answer".
            ExaPaperInfo paper = TestData.FinishTest("C9", "1", 2);
            List<UserAnswer> report = Singleton<TestBLL>.Instance.GetTestReport(paper.ID, "C9", "1");
            Assert.Equal(paper.UserAnswerInfos.Count, report.Count);
            Assert.Equal(2, report.Count(p => p.Right));
            Assert.All(report.Where(p => !p.Right), p => Assert.Equal("wrong answer", p.Answer));
            Assert.True(Singleton<TestBLL>.Instance.CompleteInfoByTest("C9", "1").Finish);
        }

        [Fact]
        public void AnswerMatchesAnyAcceptedAlternativeIgnoringCaseAndSpaces()
        {
            ExaPaperInfo paper = Singleton<TestBLL>.Instance.StarTest("C9", "1");
            QuestionInfo q = paper.Questions.First(p => p.Classify == "listening");
            // The right answer, padded with spaces and lowercased, must still count as right. This
            // one saved answer is the report's only row.
            paper.AddOrUpdate(q.ID, new UserAnswerInfo { Date = DateTime.Now, QuestionID = q.ID, AnswerID = q.AnswerID, Answer = "  " + TestData.RightAnswer(q.AnswerID).ToLower() + " ", AchievementID = paper.ID });
            Singleton<TestBLL>.Instance.EndTest(paper);
            Assert.True(Singleton<TestBLL>.Instance.GetTestReport(paper.ID, "C9", "1").Single().Right);
        }

        [Fact]
        public void QuestionWithoutAnswerRowLoadsWithAnswerIdZero()
        {
            // This inserts a question with no answer row through the question bank connection. The
            // finally block removes every C0 question, so later tests do not see it.
            SQLiteHelper.ExecuteNonQuery(SQLiteHelper.NorsatorConnection, "insert into ielts_question(book,test,classify) values('C0','1','writing')", null);
            try
            {
                Assert.Equal(0, Singleton<QuestionBLL>.Instance.GetQuestion("C0", "1", "writing").Single().AnswerID);
            }
            finally
            {
                SQLiteHelper.ExecuteNonQuery(SQLiteHelper.NorsatorConnection, "delete from ielts_question where book='C0'", null);
            }
        }

        [Fact]
        public void UserAnswerAndRecordWriteTheirValuesAsJsonStrings()
        {
            Assert.Equal("{\"book\":\"C9\",\"test\":\"1\",\"classify\":\"\",\"section\":\"\",\"paragraph\":\"\",\"answer\":\"a\\u005cb\",\"userAnswer\":\"say \\u0022hi\\u0022\"}",
                new UserAnswer { Book = "C9", Test = "1", RightAnswer = "a\\b", Answer = "say \"hi\"" }.ToString());
            Assert.Equal("{\"Book\":\"C9\",\"Test\":\"1\",\"Classify\":\"reading\",\"Section\":\"2\",\"Question\":\"14\",\"Paragraph\":\"3\",\"Answer\":\"TRUE\",\"UserAnswer\":\"a\\u000ab\"}",
                new IELTS.DataAccess.Domain.Record { Book = "C9", Test = "1", Classify = "reading", Section = "2", Question = "14", Paragraph = "3", Answer = "TRUE", UserAnswer = "a\nb" }.ToString());
        }

        [Fact]
        public void BandScoresFollowTheTable()
        {
            TestBLL bll = Singleton<TestBLL>.Instance;
            // Near pairs of counts (2 and 3, 23 and 27, 38 and 39) fall in neighbouring bands,
            // half a band apart.
            Assert.Equal(2f, bll.ComputeListenAndReadScore(2));
            Assert.Equal(2.5f, bll.ComputeListenAndReadScore(3));
            Assert.Equal(6f, bll.ComputeListenAndReadScore(23));
            Assert.Equal(6.5f, bll.ComputeListenAndReadScore(27));
            Assert.Equal(8.5f, bll.ComputeListenAndReadScore(38));
            Assert.Equal(9f, bll.ComputeListenAndReadScore(39));
        }

        [Fact]
        public void CompletePercentCountsFinishedTestsOfTheBook()
        {
            TestData.FinishTest("C9", "1", 0);
            TestData.FinishTest("C9", "1", 0);
            Singleton<TestBLL>.Instance.StarTest("C9", "2");
            // Two finishes of test 1 and an unfinished test 2 give a value starting with 25, and a
            // book with no finished test gives one starting with 0. StartsWith leaves any suffix
            // open.
            Assert.StartsWith("25", Singleton<TestBLL>.Instance.CompletePercent("C9"));
            Assert.StartsWith("0", Singleton<TestBLL>.Instance.CompletePercent("C8"));
        }

        [Fact]
        public void LatelyTestIsTheNewestFinishedOneWithItsLocalDate()
        {
            // There is a one-second margin on each side, so a date shifted by a nonzero time-zone
            // offset of an hour or more would fall outside the range.
            DateTime before = DateTime.Now.AddSeconds(-1);
            TestData.FinishTest("C9", "1", 0);
            AchievementInfo lately = Singleton<TestBLL>.Instance.GetLatelyTest();
            Assert.Equal("C9", lately.Book);
            Assert.InRange(lately.Date, before, DateTime.Now.AddSeconds(1));
        }

        [Fact]
        public void DeleteTempTestRemovesOnlyUnfinishedTestsAndTheirAnswers()
        {
            ExaPaperInfo done = TestData.FinishTest("C9", "1", 1);
            ExaPaperInfo open = Singleton<TestBLL>.Instance.StarTest("C9", "2");
            // Afterwards C9 has one completion entry, and the finished test's report keeps its
            // rows.
            Assert.True(Singleton<TestBLL>.Instance.DeleteTempTest());
            Assert.Single(Singleton<TestBLL>.Instance.CompleteInfoByBook("C9"));
            Assert.NotEmpty(Singleton<TestBLL>.Instance.GetTestReport(done.ID, "C9", "1"));
        }
    }
}
