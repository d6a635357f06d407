/*
 * Resets the exam record database and prepares data for other tests: a test ended with a chosen
 * number of right listening answers, image sizes read from disk and stored right answers.
 * FinishTest starts a paper through TestBLL, puts answers on it and requires EndTest to report
 * success.
 */
using System;
using System.IO;
using System.Linq;
using IELTS.DataAccess;
using IELTS.DataAccess.BLL;
using IELTS.DataAccess.Domain;
using Xunit;
using System.Windows.Forms;
using IELTS.DataAccess.DAL;

namespace IELTS.Tests
{
    /// <summary>
    /// The record database beside the test runner, made anew from the template for each test.
    /// </summary>
    public static class TestData
    {
        public static void FreshExam()
        {
            // Overwrites Exam.db, so records from earlier tests are dropped.
            File.Copy(Path.Combine(Application.StartupPath, "Exam.template.db"), Path.Combine(Application.StartupPath, "Exam.db"), true);
        }

        public static ExaPaperInfo FinishTest(string book, string test, int rightCount)
        {
            ExaPaperInfo paper = Singleton<TestBLL>.Instance.StarTest(book, test);
            int i = 0;
            foreach (QuestionInfo q in paper.Questions.Where(p => p.Classify == "listening"))
            {
                // Only listening questions get answers, the first rightCount right and the rest
                // wrong; with 5 of them and rightCount 2, questions one and two are right and
                // three to five wrong.
                string answer = i++ < rightCount ? RightAnswer(q.AnswerID) : "wrong answer";
                paper.AddOrUpdate(q.ID, new UserAnswerInfo { Date = DateTime.Now, QuestionID = q.ID, AnswerID = q.AnswerID, Answer = answer, AchievementID = paper.ID });
            }
            Assert.True(Singleton<TestBLL>.Instance.EndTest(paper));
            return paper;
        }

        public static System.Drawing.Size ImageSize(string path)
        {
            // The bytes are read first so the file isn't held open; path is appended to
            // StartupPath as is, so it needs a leading separator.
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(Application.StartupPath + path))))
            {
                return image.Size;
            }
        }

        public static string RightAnswer(int answerID)
        {
            // A stored answer may list alternatives split by |, and only the first is used:
            // "ten|10" gives "ten"; a missing row gives an empty string.
            return Convert.ToString(SQLiteHelper.ExecuteScalar(SQLiteHelper.NorsatorConnection, "select answer from ielts_answer where id=@id", new System.Data.SQLite.SQLiteParameter("@id", answerID))).Split('|')[0];
        }
    }
}
