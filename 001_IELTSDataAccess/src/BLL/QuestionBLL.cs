/*
 * Builds a SQL filter from optional book, test, section, paragraph and classify values and asks
 * QuestionDAL for the matching questions. Each question comes back joined with its answer id and
 * sorted numerically by paragraph, then by question. The three-argument overload passes empty
 * section and paragraph values, so those two columns are not filtered.
 */
using System;
using System.Collections.Generic;
using IELTS.DataAccess.Domain;
using IELTS.DataAccess.DAL;

namespace IELTS.DataAccess.BLL
{
    public class QuestionBLL : Singleton<QuestionBLL>
    {
        public List<QuestionInfo> GetQuestion(string book, string test, string classify)
        {
            return GetQuestion(book, test, "", "", classify);
        }

        /// <summary>
        /// 根据条件获取题目
        /// </summary>
        /// <param name="book">书</param>
        /// <param name="test">题</param>
        /// <param name="section">章</param>
        /// <param name="paragraph">段</param>
        /// <param name="classify">分类</param>
        /// <returns></returns>
        public List<QuestionInfo> GetQuestion(string book, string test, string section, string paragraph, string classify)
        {
            List<QuestionInfo> list = new List<QuestionInfo>();
            // Each non-empty argument adds an " and a.column = '...'" clause. QuestionDAL.GetList
            // appends this text right after "where 1=1" without adding an "and" of its own, so the
            // leading "and" here is required. Null or empty arguments add nothing, so passing all
            // empty returns every question.
            string where = string.Empty;
            // Single quotes are doubled so the value stays inside its SQL string literal; for
            // example, it's becomes 'it''s'.
            if (!string.IsNullOrEmpty(book))
            {
                where += string.Format(" and a.book = '{0}' ", book.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(test))
            {
                where += string.Format(" and a.test = '{0}' ", test.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(section))
            {
                where += string.Format(" and a.section = '{0}' ", section.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(paragraph))
            {
                where += string.Format(" and a.paragraph = '{0}' ", paragraph.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(classify))
            {
                where += string.Format(" and a.classify = '{0}' ", classify.Replace("'", "''"));
            }
            // Casting to integer sorts these text columns as numbers: paragraphs "2" and "10" come
            // out 2 then 10, where text order would put "10" first.
            list = QuestionDAL.Instance.GetList(where, " cast(a.paragraph as integer),cast(a.question as integer) ");
            return list;
        }
    }
}
