namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// A security question (dbo.MV_SELF_REG_QUESTION). QuesSql selects the expected answers
    /// (ANSWER1…ANSWER5) of the customer named by its parameters; Paramiters lists them, '#'-separated
    /// (TIN, USDOT).
    /// </summary>
    public class MvSelfRegQuestionDto
    {
        public int QuesId { get; set; }
        public string QuesDesc { get; set; }
        public string QuesSql { get; set; }
        public string Paramiters { get; set; }
        public int NoOfInput { get; set; }
        public string DataType { get; set; }
    }
}
