namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>The answers to a security question: the applicant's, or the expected ones that the question's SQL selects.</summary>
    public class MvSelfRegQuestionDtoVO
    {
        public int QuesId { get; set; }
        public string QuesDesc { get; set; }
        public int NoOfInput { get; set; }
        public string UserAnswer1 { get; set; }
        public string UserAnswer2 { get; set; }
        public string UserAnswer3 { get; set; }
        public string UserAnswer4 { get; set; }
        public string UserAnswer5 { get; set; }
    }
}
