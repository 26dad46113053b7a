using System.Collections.Generic;

namespace GenUtil.Dto.vo
{
    /// <summary>
    /// The exceptions of one log entry; stored as XML in ExceptionLogsDto.LogDetail.
    /// </summary>
    public class ExceptionLogDetailVo
    {
        public List<ExceptionVo> ExceptionVos { get; set; }
    }

    public class ExceptionVo
    {
        public string Message { get; set; }
        public string StackTrace { get; set; }
    }
}
