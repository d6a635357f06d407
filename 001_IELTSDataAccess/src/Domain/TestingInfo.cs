namespace IELTS.DataAccess.Domain
{
    /// <summary>
    /// Base for progress and question records. It identifies a test by book and test name.
    /// </summary>
    public class TestingInfo
    {
        /// <summary>
        /// 书
        /// </summary>
        public string Book { get; set; }

        /// <summary>
        /// 题
        /// </summary>
        public string Test { get; set; }

        /// <summary>
        /// 是否完成
        /// </summary>
        public bool Finish { get; set; }
    }
}
