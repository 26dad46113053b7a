namespace Utility.Core.Models.SelfRegistration
{
    /// <summary>A security question with the applicant's answers (and, for staff, the expected ones).</summary>
    public class SelfRegQuestionVM
    {
        public int QuestionID { get; set; }
        public string QuestionDesc { get; set; }
        public int NoOfInput { get; set; }
        /// <summary>The input type of the answer fields (text, number or date).</summary>
        public string DataType { get; set; }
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

        /// <summary>The HTML input type of a question's data type: N number, D date, others text.</summary>
        public static string GetAnswerDataType(string dataType)
        {
            switch (dataType)
            {
                case "N": return "number";
                case "D": return "date";
                default: return "text";
            }
        }
    }
}
