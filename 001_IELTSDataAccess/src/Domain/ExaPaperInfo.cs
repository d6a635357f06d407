/*
 * Represents a running exam session: the achievement fields, plus the question list for its book
 * and test and the answers given so far keyed by question id. TestBLL.EndTest writes those answers
 * out.
 */
using System.Collections.Generic;
using IELTS.DataAccess.BLL;

namespace IELTS.DataAccess.Domain
{
    public class ExaPaperInfo : AchievementInfo
    {
        private List<QuestionInfo> _Questions;

        private Dictionary<int, UserAnswerInfo> _UserAnswerInfos = new Dictionary<int, UserAnswerInfo>();

        public List<QuestionInfo> Questions
        {
            get
            {
                // The list is loaded on first access from the current Book and Test and then kept.
                // Set those before reading Questions, because later changes do not reload it.
                if (_Questions == null)
                {
                    _Questions = GetQuestions();
                }
                return _Questions;
            }
        }

        /// <summary>
        /// 获取所有题目
        /// </summary>
        /// <returns></returns>
        private List<QuestionInfo> GetQuestions()
        {
            return QuestionBLL.Instance.GetQuestion(Book, Test, "");
        }

        public Dictionary<int, UserAnswerInfo> UserAnswerInfos
        {
            get { return _UserAnswerInfos; }
        }

        public void AddOrUpdate(int questionID, UserAnswerInfo info)
        {
            // The indexer replaces any earlier entry, so each question keeps only its latest
            // answer.
            UserAnswerInfos[questionID] = info;
        }
    }
}
