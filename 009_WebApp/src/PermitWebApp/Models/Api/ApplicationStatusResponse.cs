/*
 * One successful application row in the status response. SubmissionDate is written by the
 * round-trip ISO converter. Issued, start and end dates are hidden from JSON and replaced by
 * read-only text properties, which emit an empty string instead of null when the date is missing.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;
using Newtonsoft.Json.Converters;

namespace PermitWebApp.Models.Api
{
    public class ApplicationStatusResponse
    {
        [JsonProperty("applicationNo")]
        public string ApplicationNo { get; set; }

        [JsonProperty("permitType")]
        public string PermitType { get; set; }

        [JsonProperty("applicationStatus")]
        public string ApplicationStatus { get; set; }

        [JsonProperty("submissionDate")]
        [JsonConverter(typeof(ApplicationStatusDateTimeConverter))]
        public DateTime? SubmissionDate { get; set; }

        [JsonIgnore]
        public DateTime? IssuedDate { get; set; }

        /// <summary>
        /// Round-trip ISO format keeps the DateTime Kind, so a UTC value ends in Z and an
        /// unspecified one carries no offset.
        /// </summary>
        [JsonProperty("issuedDate")]
        public string IssuedDateText
        {
            get
            {
                return IssuedDate.HasValue
                    ? IssuedDate.Value.ToString("o", CultureInfo.InvariantCulture)
                    : string.Empty;
            }
        }

        [JsonProperty("permitNo")]
        public string PermitNo { get; set; }

        [JsonProperty("permitVCEStatus")]
        public string PermitVCEStatus { get; set; }

        [JsonIgnore]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Date only, yyyy-MM-dd with invariant digits; the time of day is dropped.
        /// </summary>
        [JsonProperty("startDate")]
        public string StartDateText
        {
            get
            {
                return StartDate.HasValue
                    ? StartDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                    : string.Empty;
            }
        }

        [JsonIgnore]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Same date-only format as startDate, and empty when EndDate has no value.
        /// </summary>
        [JsonProperty("endDate")]
        public string EndDateText
        {
            get
            {
                return EndDate.HasValue
                    ? EndDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                    : string.Empty;
            }
        }
    }
}
