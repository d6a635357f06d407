/*
 * Plain data holder for one dated answer entry: integer QuestionID, AnswerID and AchievementID
 * beside the answer text and its Right flag, with no behaviour.
 */
using System;

namespace IELTS.DataAccess.Domain
{
    public class UserAnswerInfo
    {
        public int ID { get; set; }

        public DateTime Date { get; set; }

        public int QuestionID { get; set; }

        public int AnswerID { get; set; }

        public string Answer { get; set; }

        public bool Right { get; set; }

        public int AchievementID { get; set; }
    }
}
