using System;
using System.Collections.Generic;

namespace GenUtil.Dto.Routing.VO
{
    /// <summary>
    /// The travel periods of a single-trip permit.
    /// </summary>
    [Serializable]
    public class RestrictionRangeDatesVo
    {
        public List<string> StartDateList { get; set; }
        public List<string> EndDateList { get; set; }
    }
}
