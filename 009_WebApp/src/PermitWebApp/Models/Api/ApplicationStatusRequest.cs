/*
 * JSON request body naming a PSUID, a user email and the application numbers to look up; the
 * controller itself rejects a missing or all-blank number list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PermitWebApp.Models.Api
{
    public class ApplicationStatusRequest
    {
        [Required]
        [JsonProperty("PSUID")]
        public string PSUID { get; set; }

        [Required]
        [EmailAddress]
        [JsonProperty("userEmail")]
        public string UserEmail { get; set; }

        [Required]
        [JsonProperty("applicationNo")]
        public List<string> ApplicationNo { get; set; }
    }
}
