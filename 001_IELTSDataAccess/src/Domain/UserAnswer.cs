using System.Linq;
using System.Text;

namespace IELTS.DataAccess.Domain
{
    public class UserAnswer
    {
        public int ID { get; set; }

        public string Book { get; set; }

        public string Test { get; set; }

        public string Section { get; set; }

        public string Question { get; set; }

        public string Answer { get; set; }

        public string RightAnswer { get; set; }

        public bool Right { get; set; }

        public string Classify { get; set; }

        public string Paragraph { get; set; }

        /// <summary>
        /// Note the swapped names: key "answer" holds RightAnswer, and key "userAnswer" holds
        /// Answer.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            // Only the first pair has no leading comma. A null property is written as empty
            // quotes, and values go in exactly as they are.
            sb.AppendFormat("\"book\":\"{0}\"", Book);
            sb.AppendFormat(",\"test\":\"{0}\"", Test);
            sb.AppendFormat(",\"classify\":\"{0}\"", Classify);
            sb.AppendFormat(",\"section\":\"{0}\"", Section);
            sb.AppendFormat(",\"paragraph\":\"{0}\"", Paragraph);
            sb.AppendFormat(",\"answer\":\"{0}\"", RightAnswer);
            sb.AppendFormat(",\"userAnswer\":\"{0}\"", Answer);
            sb.Append("}");
            return sb.ToString();
        }
    }
}
