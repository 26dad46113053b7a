namespace GenUtil.Dto
{
    /// <summary>
    /// One row of the exception log: the serialized ExceptionLogDetailVo and the page it came from.
    /// </summary>
    public class ExceptionLogsDto
    {
        public int LogId { get; set; }
        public string LogDetail { get; set; }
        public string LastPageUrl { get; set; }
    }
}
