/*
 * Static helpers that run SQL against two SQLite files in the application's startup folder, one
 * for practice questions and one for exam records. Each call opens its own connection from a
 * connection string. Writes and scalar reads run inside a transaction that commits on success and
 * rolls back on failure. PrepareCommand is the shared step that opens the connection and attaches
 * the text and parameters. A synchronized table can also keep parameter arrays under a key and
 * hand out clones of them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Data.SQLite;

namespace IELTS.DataAccess.DAL
{
    /// <summary>
    /// SQLite 数据库访问辅助类
    /// </summary>
    public abstract class SQLiteHelper
    {
        /// <summary>
        /// 数据库连接字符串(练习用)
        /// </summary>
        public static readonly string NorsatorConnection = "Data Source=" + Application.StartupPath + "\\Norsator.db";

        /// <summary>
        /// 数据库连接字符串(考试记录用)
        /// </summary>
        public static readonly string ExamConnection = "Data Source=" + Application.StartupPath + "\\Exam.db";

        /// <summary>
        /// Shared by all threads; Hashtable.Synchronized wraps it so that concurrent writes through
        /// CacheParameters are serialized.
        /// </summary>
        private static Hashtable parmCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 执行 SQL语句 并返回受影响的行数
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string connectionString, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdText, commandParameters);
                // A failure while executing the command rolls back and returns -1 instead of
                // throwing, so callers test for a positive count. Errors while opening the
                // connection or beginning the transaction are not caught and propagate.
                SQLiteTransaction trans = conn.BeginTransaction();
                try
                {
                    int val = cmd.ExecuteNonQuery();
                    trans.Commit();
                    cmd.Parameters.Clear();
                    return val;
                }
                catch
                {
                    trans.Rollback();
                    return -1;
                }
            }
        }

        /// <summary>
        /// 执行 SQL语句 并返回受影响的行数
        /// </summary>
        /// <returns></returns>
        public static int ExecuteNonQueryByTran(string connectionString, List<string> cmdTexts)
        {
            // One command object is reused for every statement in the list, and its parameters are
            // cleared after each one.
            SQLiteCommand cmd = new SQLiteCommand();
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                SQLiteTransaction trans = conn.BeginTransaction();
                // Statements run in list order, and the first one that throws rolls back all
                // earlier ones and returns -1.
                foreach (string cmdText in cmdTexts)
                {
                    PrepareCommand(cmd, conn, null, cmdText, null);
                    try
                    {
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    catch
                    {
                        trans.Rollback();
                        return -1;
                    }
                }
                trans.Commit();
                // A result of 1 means the whole list committed; it says nothing about affected
                // rows, so an empty list or statements that match no rows also give 1.
                return 1;
            }
        }

        /// <summary>
        /// 返回结果集
        /// </summary>
        public static DataTable ExecuteDataTable(string connectionString, string cmdText, params SQLiteParameter[] commandParameters)
        {
            DataSet ds = new DataSet();
            SQLiteCommand cmd = new SQLiteCommand();
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdText, commandParameters);
                SQLiteTransaction trans = conn.BeginTransaction();
                try
                {
                    SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                    da.Fill(ds);
                    trans.Commit();
                }
                catch
                {
                    trans.Rollback();
                }
            }
            // ds is never null here, so the table count is the check that matters: if Fill failed
            // before adding a table the result is null, otherwise it is the first table.
            if (ds != null && ds.Tables.Count > 0)
                return ds.Tables[0];
            return null;
        }

        /// <summary>
        /// 执行 SQL语句 并返回一个结果及
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static IDataReader ExecuteReader(string connectionString, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            // The connection is not in a using block. CommandBehavior.CloseConnection closes it
            // when the returned reader is closed or disposed, so callers must dispose the reader,
            // as the DAL classes do with using.
            SQLiteConnection conn = new SQLiteConnection(connectionString);
            try
            {
                PrepareCommand(cmd, conn, null, cmdText, commandParameters);
                SQLiteDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Clearing detaches the caller's parameter objects from this command once the
                // reader is open.
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                // The connection is closed only on failure. The exception is rethrown, as in
                // ExecuteScalar.
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行 SQL语句 并返回一个结果集的第一行第一列
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string connectionString, string cmdText, params SQLiteParameter[] commandParameters)
        {
            // Returns the first column of the first row; under ADO.NET, a query that yields no
            // rows gives null.
            SQLiteCommand cmd = new SQLiteCommand();
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdText, commandParameters);
                SQLiteTransaction trans = conn.BeginTransaction();
                try
                {
                    // A failure is rethrown, like ExecuteReader, so callers do not read it as 0.
                    object val = cmd.ExecuteScalar();
                    trans.Commit();
                    cmd.Parameters.Clear();
                    return val;
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 参数存储
        /// </summary>
        /// <param name="cacheKey"></param>
        /// <param name="commandParameters"></param>
        public static void CacheParameters(string cacheKey, params SQLiteParameter[] commandParameters)
        {
            parmCache[cacheKey] = commandParameters;
        }

        /// <summary>
        /// 参数提取
        /// </summary>
        /// <param name="cacheKey"></param>
        /// <returns></returns>
        public static SQLiteParameter[] GetCachedParameters(string cacheKey)
        {
            // A key that was never cached returns null.
            SQLiteParameter[] cachedParms = (SQLiteParameter[])parmCache[cacheKey];
            if (cachedParms == null)
            {
                return null;
            }
            // Each cached parameter is cloned, so callers can set values on the returned array
            // without changing the cached array or another caller's copy.
            SQLiteParameter[] clonedParms = new SQLiteParameter[cachedParms.Length];
            for (int i = 0, j = cachedParms.Length; i < j; i++)
            {
                clonedParms[i] = (SQLiteParameter)((ICloneable)cachedParms[i]).Clone();
            }
            return clonedParms;
        }

        /// <summary>
        /// Opens the connection if it is closed and binds the text, command type and any
        /// parameters. trans is optional, and every call in this class passes null.
        /// </summary>
        private static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, string cmdText, SQLiteParameter[] commandParameters)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandType = CommandType.Text;
            if (trans != null)
                cmd.Transaction = trans;
            if (commandParameters != null)
            {
                foreach (SQLiteParameter parm in commandParameters)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
