/*
 * Stores and grades a session's answers. GetInserSQL renders one answer as a complete insert
 * statement for the batch that TestBLL.EndTest runs in one transaction. GetList builds the report
 * in two passes over two databases. It first reads the session's saved answers from Exam.db, keyed
 * by question id, then reads the book's and test's questions and correct answers from Norsator.db,
 * grading each saved answer as it is matched.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using IELTS.DataAccess.Domain;
using System.Data;

namespace IELTS.DataAccess.DAL
{
    public class UserAnswerDAL : DAL<UserAnswerDAL>
    {
        /// <summary>
        /// 插入
        /// </summary>
        /// <returns></returns>
        public string GetInserSQL(UserAnswerInfo t)
        {
            StringBuilder strSql = new StringBuilder();

            //替换'
            string answer = t.Answer.Replace("'", "''");
            
            //插入考试结果
            strSql = new StringBuilder();
            // Values are formatted into the text rather than passed as parameters because
            // ExecuteNonQueryByTran takes plain strings. The answer is the only text value and has
            // its quotes doubled; the date is whole seconds since 1970 UTC, and Right is written
            // as 0 or 1.
            strSql.Append("insert into ielts_user_answer(answer_date,question_id,answer_id,answer,right,achievement_id) values");
            strSql.AppendFormat("({0},{1},{2},'{3}',{4},{5});",
                GetTickByDateTime(t.Date),
                t.QuestionID,
                t.AnswerID,
                answer,
                Convert.ToInt32(t.Right),
                t.AchievementID);
            return strSql.ToString();
        }

        /// <summary>
        /// 获取考试报告
        /// </summary>
        /// <returns></returns>
        public List<UserAnswer> GetList(int achievementID, string book, string test)
        {
            List<UserAnswer> list = new List<UserAnswer>();
            Dictionary<int, UserAnswer> dicQuestion = new Dictionary<int, UserAnswer>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from  ielts_user_answer where 1=1 ");
            strSql.AppendFormat(" and achievement_id={0} ", achievementID);
            using (IDataReader dr = SQLiteHelper.ExecuteReader(SQLiteHelper.ExamConnection, strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    UserAnswer info = new UserAnswer();
                    info.ID = Convert.ToInt32(dr["question_id"]);
                    info.Answer = dr["answer"] == DBNull.Value ? "" : dr["answer"].ToString().Trim();
                    // Dictionary.Add throws on a repeated key, so the session must hold at most
                    // one saved answer per question_id.
                    dicQuestion.Add(info.ID, info);
                }
            }

            //获取正确答案
            strSql = new StringBuilder();
            // Book and test go in as parameters. There is no order by, so the report follows
            // whatever order SQLite returns the questions in.
            strSql.Append("select a.*,b.answer from ielts_question a left join ielts_answer b on a.id = b.question_id where a.book =@book AND a.test=@test");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@book", book ?? ""),
                new SQLiteParameter("@test", test ?? "")
            };
            using (IDataReader dr = SQLiteHelper.ExecuteReader(SQLiteHelper.NorsatorConnection, strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    int questionID = Convert.ToInt32(dr["id"]);
                    string rightAnswer = dr["answer"] == DBNull.Value ? "" : dr["answer"].ToString().Trim();
                    string question = dr["question"] == DBNull.Value ? "" : dr["question"].ToString().Trim();
                    string section = dr["section"] == DBNull.Value ? "" : dr["section"].ToString().Trim();
                    string classify = dr["classify"] == DBNull.Value ? "" : dr["classify"].ToString().Trim();
                    string paragraph = dr["paragraph"] == DBNull.Value ? "" : dr["paragraph"].ToString().Trim();
                    // Questions the user never answered have no entry in the dictionary and are
                    // left out of the report.
                    if (dicQuestion.ContainsKey(questionID))
                    {
                        dicQuestion[questionID].Book = book;
                        dicQuestion[questionID].Test = test;
                        dicQuestion[questionID].RightAnswer = rightAnswer;
                        dicQuestion[questionID].Question = question;
                        dicQuestion[questionID].Section = section;
                        dicQuestion[questionID].Classify = classify;
                        dicQuestion[questionID].Paragraph = paragraph;
                        //去掉回车及重复的空格符
                        dicQuestion[questionID].Answer = System.Text.RegularExpressions.Regex.Replace(dicQuestion[questionID].Answer, "\\s+", " ");
                        // Runs of whitespace, including line breaks, are collapsed to one space in
                        // both the user's answer and the right answer, so "big\r\n  red" compares
                        // equal to "big red".
                        dicQuestion[questionID].RightAnswer = System.Text.RegularExpressions.Regex.Replace(dicQuestion[questionID].RightAnswer, "\\s+", " ");
                        //计算答案的对错
                        string[] rightAnswes = dicQuestion[questionID].RightAnswer.Split('|');
                        // "|" separates the accepted answers, and each is compared with the user's
                        // answer after trimming and upper-casing; the loop stops at the first
                        // match. For example, " true " against "TRUE|T" matches the first
                        // alternative. With no match, Right stays false from the last comparison,
                        // and an empty right answer is matched only by an empty answer.
                        foreach (string rightAns in rightAnswes)
                        {
                            dicQuestion[questionID].Right = dicQuestion[questionID].Answer.Trim().ToUpper() == rightAns.Trim().ToUpper();
                            if (dicQuestion[questionID].Right)
                            {
                                break;
                            }
                        }
                        list.Add(dicQuestion[questionID]);
                    }
                }
            }
            return list;
        }

    }
}
