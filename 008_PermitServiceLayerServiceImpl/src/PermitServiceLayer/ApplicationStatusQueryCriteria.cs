using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// What the Web API asks ApplicationStatusQueryService for.
    /// </summary>
    public class ApplicationStatusQueryCriteria
    {
        /// <summary>
        /// The PSUID whose users' applications may be seen.
        /// </summary>
        public string PSUID { get; set; }
        public string UserEmail { get; set; }
        /// <summary>
        /// The application numbers as sent (trimmed, no blanks or repeats).
        /// </summary>
        public IReadOnlyList<string> ApplicationNumbers { get; set; }
        public string CorrelationId { get; set; }
        /// <summary>
        /// The request as JSON, for the records.
        /// </summary>
        public string RequestPayload { get; set; }
    }
}
