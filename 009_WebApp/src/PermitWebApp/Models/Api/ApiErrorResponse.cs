/*
 * Defines two JSON error shapes: a correlation id with a message, and a per-application item with
 * application number, error code and message, each mapped to a camelCase name.
 */
using Newtonsoft.Json;

namespace PermitWebApp.Models.Api
{
    public class ApiErrorResponse
    {
        [JsonProperty("correlationId")]
        public string CorrelationId { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }

    public class ApplicationStatusErrorItem
    {
        [JsonProperty("applicationNo")]
        public string ApplicationNo { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
