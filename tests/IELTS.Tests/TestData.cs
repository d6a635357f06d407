using System;
using System.IO;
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
            File.Copy(Path.Combine(Application.StartupPath, "Exam.template.db"), Path.Combine(Application.StartupPath, "Exam.db"), true);
        }

        public static string RightAnswer(int answerID)
        {
            return Convert.ToString(SQLiteHelper.ExecuteScalar(SQLiteHelper.NorsatorConnection, "select answer from ielts_answer where id=" + answerID, null)).Split('|')[0];
        }
    }
}
