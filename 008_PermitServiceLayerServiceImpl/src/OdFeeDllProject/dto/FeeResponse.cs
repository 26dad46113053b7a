using System.Collections.Generic;

namespace OdFeeDllProject.dto
{
    /// <summary>The computed fees: amount by fee type (e.g. NPF), for one permit.</summary>
    public class FeeResponse
    {
        public Dictionary<string, decimal> FeeMByFeeType { get; set; }
    }
}
