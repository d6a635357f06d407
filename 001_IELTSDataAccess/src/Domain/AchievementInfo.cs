using System;

namespace IELTS.DataAccess.Domain
{
    /// <summary>
    /// 练习进度
    /// </summary>
    public class AchievementInfo : TestingInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime Date { get; set; }

    }
}
