using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>What a rule does when it holds: its actions (HS stops, WR warns) and its message.</summary>
    public class XMLValCommonVO
    {
        public List<string> ActionList { get; set; }
        public string Message { get; set; }
    }
}
