/*
 * Top-level JSON body for a successful status query: the PSUID, the result rows, the
 * per-application errors and a UTC timestamp written by the round-trip ISO converter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace PermitWebApp.Models.Api
{
    public class ApplicationStatusQueryResponse
    {
        [JsonProperty("PSUID")]
        public string PSUID { get; set; }

        [JsonProperty("results")]
        public List<ApplicationStatusResponse> Results { get; set; }

        [JsonProperty("errors")]
        public List<ApplicationStatusErrorItem> Errors { get; set; }

        [JsonProperty("TimeStamp")]
        [JsonConverter(typeof(ApplicationStatusDateTimeConverter))]
        public DateTime TimeStamp { get; set; }
    }
}
