/*
 * Business layer for exam sessions over the achievement and user-answer tables. A session starts
 * by inserting an unfinished achievement row. It ends by marking that row finished and inserting
 * all user answers in one transaction. Finished sessions, per-book progress and per-session answer
 * reports are read back through the DAL singletons, and unfinished rows left behind are removed by
 * DeleteTempTest. A count of correct answers is also mapped to a band score.
 */
using System;
using System.Collections.Generic;
using IELTS.DataAccess.Domain;
using IELTS.DataAccess.DAL;

namespace IELTS.DataAccess.BLL
{
    public class TestBLL : Singleton<TestBLL>
    {
        /// <summary>
        /// 获取最近的一次考试
        /// </summary>
        /// <returns></returns>
        public AchievementInfo GetLatelyTest()
        {
            // Only finished rows qualify, and ordering by test_date descending with Single's Limit
            // 1 yields the newest one, or null when no session is finished.
            return AchievementDAL.Instance.Single(" finish=1 ", "  test_date  desc ");
        }

        /// <summary>
        /// 获取考试记录
        /// </summary>
        /// <returns></returns>
        public IList<AchievementInfo> GetTestList(string where)
        {
            // The where text is appended straight after "finish=1", so a non-empty value must
            // begin with its own "and", for example " and book='...'".
            return AchievementDAL.Instance.GetList(" finish=1 " + where, "  test_date  desc ");
        }

        /// <summary>
        /// 考试题目完成百分比
        /// </summary>
        /// <param name="bookName"></param>
        /// <returns></returns>
        public string CompletePercent(string bookName)
        {
            // TestingDAL returns distinct (book, test, finish) rows, so a test attempted several
            // times counts at most once as finished; unfinished rows are skipped below.
            IList<TestingInfo> list = TestingDAL.Instance.GetList(bookName, "");
            int count = 0;
            foreach (TestingInfo info in list)
            {
                if (info.Finish)
                {
                    count++;
                }
            }
            // The finished count is divided by 4.0 and formatted with P0: 3 finished tests gives
            // 0.75, shown as 75%, with spacing and symbol following the current culture.
            return (count / 4.0).ToString("P0");
        }

        /// <summary>
        /// 考试统计信息
        /// </summary>
        /// <param name="bookName"></param>
        /// <returns></returns>
        public IList<TestingInfo> CompleteInfoByBook(string bookName)
        {
            return TestingDAL.Instance.GetList(bookName, "");
        }

        /// <summary>
        /// 考试统计信息
        /// </summary>
        /// <param name="bookName"></param>
        /// <returns></returns>
        public AchievementInfo CompleteInfoByTest(string bookName, string test)
        {
            // Book and test have their quotes doubled before going into the literal filter; Single
            // returns the newest finished attempt, or null.
            AchievementInfo info = AchievementDAL.Instance.Single(" finish=1 and book='" + (bookName ?? "").Replace("'", "''") + "' and test='" + (test ?? "").Replace("'", "''") + "'", "  test_date  desc ");
            // With no finished attempt the caller still gets an object: ID 0, Date MinValue,
            // Finish false, carrying the requested book and test.
            if (info == null)
            {
                info = new AchievementInfo();
                info.Book = bookName;
                info.Test = test;
            }
            return info;
        }

        /// <summary>
        /// 删除没有完成的考试记录
        /// </summary>
        /// <returns></returns>
        public bool DeleteTempTest()
        {
            try
            {
                // Delete runs in one transaction and returns true once it commits, even when there
                // were no unfinished rows; any exception it throws becomes false here.
                return AchievementDAL.Instance.Delete();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取考试报告
        /// </summary>
        /// <param name="achievementID"></param>
        /// <param name="book"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public List<UserAnswer> GetTestReport(int achievementID, string book, string test)
        {
            return UserAnswerDAL.Instance.GetList(achievementID, book, test);
        }

        /// <summary>
        /// 开始考试
        /// </summary>
        /// <returns></returns>
        public ExaPaperInfo StarTest(string bookName, string test)
        {
            // The row is inserted with Finish false, so it counts as a temporary session until
            // EndTest marks it finished. bookName must be non-null because it is trimmed, while
            // test is stored as given.
            ExaPaperInfo info = new ExaPaperInfo();
            info.Book = bookName.Trim();
            info.Test = test;
            info.Date = DateTime.Now;
            info.Finish = false;
            // Insert returns the table's highest id after the insert, or -1 when the insert
            // failed; this becomes the session ID that EndTest updates.
            info.ID = AchievementDAL.Instance.Insert(info);
            return info;
        }

        /// <summary>
        /// 结束考试
        /// </summary>
        /// <param name="info"></param>
        public bool EndTest(ExaPaperInfo info)
        {
            List<string> sqlList = new List<string>();
            // The finish update and every answer insert are plain SQL strings so they can run
            // together in one ExecuteNonQueryByTran transaction. Either the row is marked finished
            // with all its answers stored, or nothing changes.
            string updateSQL = AchievementDAL.Instance.GetUpdateSQL(info.ID);
            sqlList.Add(updateSQL);
            foreach (KeyValuePair<int, UserAnswerInfo> kv in info.UserAnswerInfos)
            {
                // Each answer is written with its own AchievementID; this loop does not copy
                // info.ID into it.
                string insertSQL = UserAnswerDAL.Instance.GetInserSQL(kv.Value);
                sqlList.Add(insertSQL);
            }
            // ExecuteNonQueryByTran returns 1 after a commit and -1 after a rollback, so this is
            // true exactly when the batch committed. Exceptions raised while opening the
            // connection propagate.
            return SQLiteHelper.ExecuteNonQueryByTran(SQLiteHelper.ExamConnection, sqlList) > 0;
        }

        /// <summary>
        /// 上传状态
        /// </summary>
        /// <param name="id"></param>
        public void UpLoadStatus(int id)
        {
            // Sets the upload flag on the achievement row with this id; an id with no row updates
            // nothing.
            TestingDAL.Instance.UpLoadStatus(id);
        }

        /// <summary>
        /// 计算听力和阅读分数
        /// </summary>
        /// <returns></returns>
        public float ComputeListenAndReadScore(int right)
        {
             // Maps a count of correct answers to a half-band score. Counts up to 2, negatives
             // included, are returned as they are, and 3 gives 2.5. Each following range adds 0.5;
             // for example, 28 correct falls in 27-29 and gives 6.5.
             if (right <= 2)
            {
                return right;
            }
            else if (right == 3)
            {
                return 2.5f;
            }
            else if ((right == 4) || (right == 5))
            {
                return 3;
            }
            else if ((right >= 6) && (right <= 9))
            {
                return 3.5f;
            }
            else if ((right >= 10) && (right <= 12))
            {
                return 4;
            }
            else if ((right >= 13) && (right <= 15))
            {
                return 4.5f;
            }
            else if ((right >= 16) && (right <= 19))
            {
                return 5;
            }
            else if ((right >= 20) && (right <= 22))
            {
                return 5.5f;
            }
            else if ((right >= 23) && (right <= 26))
            {
                return 6;
            }
            else if ((right >= 27) && (right <= 29))
            {
                return 6.5f;
            }
            else if ((right >= 30) && (right <= 32))
            {
                return 7;
            }
            else if ((right >= 33) && (right <= 34))
            {
                return 7.5f;
            }
            else if ((right >= 35) && (right <= 36))
            {
                return 8;
            }
            else if ((right >= 37) && (right <= 38))
            {
                return 8.5f;
            }
            // Every count of 39 or more reaches this line and scores 9.
            return 9;
        }
    }
}
