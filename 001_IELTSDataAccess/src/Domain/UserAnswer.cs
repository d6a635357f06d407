/*
 * Holds one answered question and turns it into a JSON object with lowercase keys through
 * ToString. Every written value goes through Record.Escape. ID, Question and Right are kept on the
 * object but left out of the output.
 */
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

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            // Only the first pair has no leading comma. A null property is written as empty
            // quotes, and values are escaped as JSON strings.
            sb.AppendFormat("\"book\":\"{0}\"", Record.Escape(Book));
            sb.AppendFormat(",\"test\":\"{0}\"", Record.Escape(Test));
            sb.AppendFormat(",\"classify\":\"{0}\"", Record.Escape(Classify));
            sb.AppendFormat(",\"section\":\"{0}\"", Record.Escape(Section));
            sb.AppendFormat(",\"paragraph\":\"{0}\"", Record.Escape(Paragraph));
            // The answer key is filled from RightAnswer, and userAnswer on the next line is filled
            // from Answer. Keep this crossed mapping if the keys must keep the meaning of Record's
            // Answer and UserAnswer output.
            sb.AppendFormat(",\"answer\":\"{0}\"", Record.Escape(RightAnswer));
            sb.AppendFormat(",\"userAnswer\":\"{0}\"", Record.Escape(Answer));
            sb.Append("}");
            return sb.ToString();
        }
    }
}
