/*
 * Reads per-book exam progress from the achievement table and sets the upload flag on a session.
 * GetList returns one row for each distinct combination of book, test and finish flag. A test
 * attempted many times therefore appears at most twice: once unfinished and once finished.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IELTS.DataAccess.Domain;
using System.Data.SQLite;
using System.Data;

namespace IELTS.DataAccess.DAL
{
    public class TestingDAL : DAL<TestingDAL>
    {
        /// <summary>
        /// 获取所有列表
        /// </summary>
        /// <returns></returns>
        public IList<TestingInfo> GetList(string bookName,string sort)
        {
            IList<TestingInfo> list = new List<TestingInfo>();
            StringBuilder strSql = new StringBuilder();
            // The book goes in as a parameter, with null sent as an empty string; sort is appended
            // as raw SQL.
            strSql.Append("select distinct book,test,finish from ielts_achievement where book = @book  ");
            if (!string.IsNullOrEmpty(sort))
            {
                strSql.AppendFormat(" order by {0}", sort);
            }
            using (IDataReader dr = SQLiteHelper.ExecuteReader(SQLiteHelper.ExamConnection, strSql.ToString(), new SQLiteParameter("@book", bookName ?? "")))
            {
                while (dr.Read())
                {
                    TestingInfo info = new TestingInfo();
                    info.Book =  dr["book"] == DBNull.Value ? "" : dr["book"].ToString();
                    info.Test = dr["test"] == DBNull.Value ? "" : dr["test"].ToString();
                    info.Finish = Convert.ToBoolean(dr["finish"]);
                    list.Add(info);
                }
            }
            return list;
        }

        /// <summary>
        /// 上传状态
        /// </summary>
        /// <param name="id"></param>
        public void UpLoadStatus(int id) {
            string updateSQL = string.Format("update ielts_achievement set upload=1 where id={0}",id);
            // The returned count is discarded; an id that matches no row simply updates nothing.
            SQLiteHelper.ExecuteNonQuery(SQLiteHelper.ExamConnection, updateSQL,null);
        }
    }
}
