using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace IELTS.DataAccess.Domain
{
    /// <summary>
    /// One practice question together with the learner's response. Every text field is kept as a
    /// string, and Right is stored on its own rather than worked out by comparing Answer with
    /// UserAnswer.
    /// </summary>
    public class Record
    {
        public string Book { get; set; }

        public string Test { get; set; }

        public string Classify { get; set; }

        public string Section { get; set; }

        public string Question { get; set; }

        public string Paragraph { get; set; }

        public string Answer { get; set; }

        public string UserAnswer { get; set; }

        public bool Right { get; set; }

        /// <summary>
        /// Writes the text properties as a JSON object; Right is not written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"Book\":\"{0}\"", Escape(Book));
            sb.AppendFormat(",\"Test\":\"{0}\"", Escape(Test));
            sb.AppendFormat(",\"Classify\":\"{0}\"", Escape(Classify));
            sb.AppendFormat(",\"Section\":\"{0}\"", Escape(Section));
            sb.AppendFormat(",\"Question\":\"{0}\"", Escape(Question));
            sb.AppendFormat(",\"Paragraph\":\"{0}\"", Escape(Paragraph));
            sb.AppendFormat(",\"Answer\":\"{0}\"", Escape(Answer));
            sb.AppendFormat(",\"UserAnswer\":\"{0}\"", Escape(UserAnswer));
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// A value for inside a JSON string: null becomes empty, and quotes, backslashes and
        /// control characters become \u escapes.
        /// </summary>
        internal static string Escape(string value)
        {
            return Regex.Replace(value ?? "", "[\"\\\\\\u0000-\\u001f]", m => string.Format("\\u{0:x4}", (int)m.Value[0]));
        }

    }
}
