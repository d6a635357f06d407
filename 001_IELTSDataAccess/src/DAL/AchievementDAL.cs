/*
 * Reads and writes the ielts_achievement table in the exam database, one row per exam session with
 * its book, test, start time and finish flag. Sessions are inserted unfinished and later marked
 * finished, either alone through Update or inside a larger transaction through the SQL text from
 * GetUpdateSQL. Delete removes sessions that were never finished, together with their answers.
 * Dates are stored as whole seconds since 1970 UTC and read back as local time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IELTS.DataAccess.Domain;
using System.Data.SQLite;
using System.Data;

namespace IELTS.DataAccess.DAL
{
    public class AchievementDAL : DAL<AchievementDAL>
    {
        /// <summary>
        /// 插入
        /// </summary>
        /// <returns></returns>
        public int Insert(AchievementInfo t)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" insert into ielts_achievement(book,test,test_date,finish) ");
            // The date and finish flag are formatted into the text as numbers, while book and test
            // go in as parameters. GetTickByDateTime drops the sub-second part, so the time read
            // back can be up to a second earlier.
            strSql.AppendFormat(" values(@book,@test,{0},{1}) ", GetTickByDateTime(t.Date), t.Finish ? 1 : 0);
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@book", t.Book ?? ""),
                new SQLiteParameter("@test", t.Test ?? "")
            };
            // ExecuteNonQuery returns -1 after a failure, so only a positive row count leads to
            // reading back an id; otherwise -1 is returned.
            if (SQLiteHelper.ExecuteNonQuery(SQLiteHelper.ExamConnection, strSql.ToString(), parameters) > 0)
            {
                // The new id is taken as the highest id in the table, read over a second
                // connection after the insert has committed.
                return Convert.ToInt32(SQLiteHelper.ExecuteScalar(SQLiteHelper.ExamConnection, "select max(id) from ielts_achievement", null));
            }
            return -1;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public bool Update(int achievementID)
        {
            string updateSQL = GetUpdateSQL(achievementID);
            return SQLiteHelper.ExecuteNonQuery(SQLiteHelper.ExamConnection, updateSQL, null) > 0;
        }

        /// <summary>
        /// Returns text instead of executing it, so TestBLL.EndTest can run it in the same
        /// transaction as the answer inserts; Update runs it alone.
        /// </summary>
        public string GetUpdateSQL(int achievementID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update ielts_achievement set ");
            strSql.Append(" finish=1 ");
            strSql.AppendFormat(" where id={0} ", achievementID);
            return strSql.ToString();
        }

        /// <summary>
        /// 删除没有完成考试
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            //删除没有完成考试时，插入的考试记录及无回答
            List<string> sqlList = new List<string>();
            // Answers are deleted first because this subquery finds their sessions by finish=0.
            // Deleting the sessions first would leave these answers with nothing for the subquery
            // to match.
            sqlList.Add("DELETE FROM ielts_user_answer WHERE achievement_id IN (select id from  ielts_achievement where finish =0)");
            sqlList.Add(" delete from ielts_achievement where finish=0");
            // Both deletes commit or roll back together, and the result is true on commit even
            // when nothing matched.
            return SQLiteHelper.ExecuteNonQueryByTran(SQLiteHelper.ExamConnection, sqlList) > 0;
        }

        /// <summary>
        /// 获取所有列表
        /// </summary>
        /// <returns></returns>
        public IList<AchievementInfo> GetList(string where, string sort)
        {
            IList<AchievementInfo> list = new List<AchievementInfo>();
            // "where 1=1" lets an optional condition be appended as " and ...", so callers pass
            // where without a leading "and". Both where and sort are inserted as raw SQL.
            StringBuilder strSql = new StringBuilder("Select * From ielts_achievement where 1=1 ");
            if (!string.IsNullOrEmpty(where))
            {
                strSql.AppendFormat(" and {0} ", where);
            }
            if (!string.IsNullOrEmpty(sort))
            {
                strSql.AppendFormat(" order by {0}", sort);
            }

            using (IDataReader dr = SQLiteHelper.ExecuteReader(SQLiteHelper.ExamConnection, strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    AchievementInfo info = new AchievementInfo();
                    info.ID = Convert.ToInt32(dr["id"]);
                    info.Book = dr["book"] == DBNull.Value ? "" : dr["book"].ToString().Trim();
                    info.Finish = Convert.ToBoolean(dr["finish"]);
                    // A null test_date becomes DateTime.MinValue; otherwise the stored seconds are
                    // turned back into local time.
                    info.Date = dr["test_date"] == DBNull.Value ? DateTime.MinValue : GetDateTimeByTick(Convert.ToInt64(dr["test_date"]));
                    info.Test = dr["test"] == DBNull.Value ? "" : dr["test"].ToString().Trim();
                    list.Add(info);
                }
            }
            return list;
        }

        /// <summary>
        /// 根据条件查询单个
        /// </summary>
        /// <returns></returns>
        public AchievementInfo Single(string where, string sort)
        {
            AchievementInfo info = null;
            StringBuilder strSql = new StringBuilder("Select * From ielts_achievement where 1=1 ");
            if (!string.IsNullOrEmpty(where))
            {
                strSql.AppendFormat(" and {0} ", where);
            }
            if (!string.IsNullOrEmpty(sort))
            {
                strSql.AppendFormat(" order by {0}", sort);
            }
            // Limit 1 under the given sort selects the first row, and the loop reads at most that
            // row; info stays null when nothing matches.
            strSql.Append(" Limit 1 ");
            using (IDataReader dr = SQLiteHelper.ExecuteReader(SQLiteHelper.ExamConnection, strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    info = new AchievementInfo();
                    info.ID = Convert.ToInt32(dr["id"]);
                    info.Book = dr["book"] == DBNull.Value ? "" : dr["book"].ToString().Trim();
                    info.Date = dr["test_date"] == DBNull.Value ? DateTime.MinValue : GetDateTimeByTick(Convert.ToInt64(dr["test_date"]));
                    info.Test = dr["test"] == DBNull.Value ? "" : dr["test"].ToString().Trim();
                    info.Finish = Convert.ToBoolean(dr["finish"]);
                    break;
                }
            }
            return info;
        }
    }
}
