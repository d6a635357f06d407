namespace IELTS.DataAccess.Domain
{
    /// <summary>
    /// Holds one accepted answer row for a question.
    /// </summary>
    public class AnswerInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 答案
        /// </summary>
        public string Answer { get; set; }

        /// <summary>
        /// 问题ID
        /// </summary>
        public int QuestionID { get; set; }
    }
}
