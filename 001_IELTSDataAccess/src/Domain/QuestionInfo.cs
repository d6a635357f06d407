/*
 * Holds one question row with its section, paragraph, question number, category and joined answer
 * id, and inherits book, test and finish.
 */
namespace IELTS.DataAccess.Domain
{
    public class QuestionInfo : TestingInfo
    {
        public int ID { get; set; }
        /// <summary>
        /// 章
        /// </summary>
        public string Section { get; set; }

        /// <summary>
        /// 题目
        /// </summary>
        public string Question { get; set; }

        /// <summary>
        /// 段
        /// </summary>
        public string Paragraph { get; set; }

        /// <summary>
        /// 答案ID
        /// </summary>
        public int AnswerID { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Classify { get; set; }

        public override bool Equals(object obj)
        {
             // Equality and hashing use ID alone, so rows of the same question that differ only in
             // AnswerID from the answer join count as equal in Contains, Distinct or as dictionary
             // keys.
             if (obj is QuestionInfo)
            {
                QuestionInfo rq = obj as QuestionInfo;
                return rq.ID == this.ID;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.ID;
        }
    }
}
