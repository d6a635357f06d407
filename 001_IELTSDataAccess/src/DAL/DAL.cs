using System;

namespace IELTS.DataAccess.DAL
{
    public class DAL<T> : Singleton<T> where T : new()
    {
        /// <summary>
        /// 将时间戳转始成日期
        /// </summary>
        /// <param name="tick"></param>
        /// <returns></returns>
        protected DateTime GetDateTimeByTick(long tick)
        {
            // The value is seconds since 1970-01-01 UTC. 621355968000000000 is that instant in
            // ticks. For example, 0 gives 1970-01-01 00:00 UTC. The result is turned back to
            // local time, as GetTickByDateTime took it.
            long lTime = tick * 10000000 + 621355968000000000;
            return new DateTime(lTime, DateTimeKind.Utc).ToLocalTime();
        }

        /// <summary>
        /// 将日期转成时间戳
        /// </summary>
        /// <param name="times"></param>
        /// <returns></returns>
        public long GetTickByDateTime(DateTime times)
        {
            // The local time is converted to UTC first, then truncated to whole seconds.
            return (times.ToUniversalTime().Ticks - 621355968000000000) / 10000000;
        }
    }
}
