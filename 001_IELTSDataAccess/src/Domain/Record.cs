using System.Linq;
using System.Text;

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
        /// The text it builds does not depend on any property value.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.AppendFormat("\"Book\":", "");
            sb.AppendFormat("\"Test\":", "");
            sb.AppendFormat("\"Classify\":", "");
            sb.AppendFormat("\"Section\":", "");
            sb.AppendFormat("\"Question\":", "");
            sb.AppendFormat("\"Paragraph\":", "");
            sb.AppendFormat("\"Answer\":", "");
            sb.AppendFormat("\"UserAnswer\":", "");
            sb.Append("}");
            return sb.ToString();
        }

    }
}
