/*
 * Holds one security question with five slots each for the user's answers and the expected
 * answers, pairing UserAnswerN with ActualAnswerN. All members are plain properties, so
 * IsBothMatch holds only what a caller sets.
 */
namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A stored answer to a security question beside the expected answer; IsBothMatch when all inputs match.</summary>
    public class SelfRegQuestionVO
    {
        public int QuestionID { get; set; }
        public string QuestionDesc { get; set; }
        public int NoOfInput { get; set; }
        public bool IsBothMatch { get; set; }
        public string UserAnswer1 { get; set; }
        public string UserAnswer2 { get; set; }
        public string UserAnswer3 { get; set; }
        public string UserAnswer4 { get; set; }
        public string UserAnswer5 { get; set; }
        public string ActualAnswer1 { get; set; }
        public string ActualAnswer2 { get; set; }
        public string ActualAnswer3 { get; set; }
        public string ActualAnswer4 { get; set; }
        public string ActualAnswer5 { get; set; }
    }
}
