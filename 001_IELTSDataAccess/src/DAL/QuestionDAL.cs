/*
 * Reads questions from the practice database, Norsator.db. GetList left-joins each question to its
 * answers to carry an answer id, using filter and order text supplied by the caller. Count counts
 * question rows under an optional condition.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using IELTS.DataAccess.Domain;

namespace IELTS.DataAccess.DAL
{
    public class QuestionDAL : DAL<QuestionDAL>
    {
        /// <summary>
        /// 获取所有题目
        /// </summary>
        /// <returns></returns>
        public List<QuestionInfo> GetList(string where, string sort)
        {
            List<QuestionInfo> list = new List<QuestionInfo>();
            // Because of the left join, a question with no answer still appears with AnswerID 0,
            // and a question with several answer rows appears once per answer.
            StringBuilder strSql = new StringBuilder("Select a.*,b.id as AnswerID FROM ielts_question a left join ielts_answer b on a.id = b.question_id where 1=1 ");
            if (!string.IsNullOrEmpty(where))
            {
                // The where text is appended with no "and" of its own, so each condition must
                // start with " and ", as QuestionBLL builds them. Count below adds the "and"
                // itself, so the two methods take differently shaped filters.
                strSql.AppendFormat(" {0} ", where);
            }
            if (!string.IsNullOrEmpty(sort))
            {
                strSql.AppendFormat(" order by {0}", sort);
            }
            using (IDataReader dr = SQLiteHelper.ExecuteReader(SQLiteHelper.NorsatorConnection, strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    QuestionInfo info = new QuestionInfo();
                    info.ID = Convert.ToInt32(dr["id"]);
                    info.Book = dr["book"] == DBNull.Value ? "" : dr["book"].ToString().Trim();
                    info.Classify = dr["classify"] == DBNull.Value ? "" : dr["classify"].ToString().Trim();
                    info.Paragraph = dr["paragraph"] == DBNull.Value ? "" : dr["paragraph"].ToString().Trim();
                    info.Question = dr["question"] == DBNull.Value ? "" : dr["question"].ToString().Trim();
                    info.Section = dr["section"] == DBNull.Value ? "" : dr["section"].ToString().Trim();
                    info.Test = dr["test"] == DBNull.Value ? "" : dr["test"].ToString().Trim();
                    info.AnswerID = dr["AnswerID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["AnswerID"]);
                    // Finish is not read from the database; it is set to false on every loaded
                    // question.
                    info.Finish = false;
                    list.Add(info);
                }
            }
            return list;
        }


        /// <summary>
        /// 获取题目数量
        /// </summary>
        /// <returns></returns>
        public int Count(string where)
        {
            // Counts rows of ielts_question alone, without the answer join, so each question
            // counts once.
            StringBuilder strSql = new StringBuilder(" select count(1) from  ielts_question where 1=1 ");
            if (!string.IsNullOrEmpty(where))
            {
                strSql.AppendFormat(" and {0} ", where);
            }
            object obj = SQLiteHelper.ExecuteScalar(SQLiteHelper.NorsatorConnection, strSql.ToString(), null);
            return Convert.ToInt32(obj);
        }
    }
}
