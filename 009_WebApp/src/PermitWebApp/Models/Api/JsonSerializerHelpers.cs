/*
 * Two Json.NET ISO converters with fixed formats: one writes dates as yyyy-MM-dd, the other in the
 * round-trip o format used for timestamps.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace PermitWebApp.Models.Api
{
    public class ApplicationStatusDateOnlyConverter : IsoDateTimeConverter
    {
        public ApplicationStatusDateOnlyConverter()
        {
            DateTimeFormat = "yyyy-MM-dd";
        }
    }

    public class ApplicationStatusDateTimeConverter : IsoDateTimeConverter
    {
        public ApplicationStatusDateTimeConverter()
        {
            DateTimeFormat = "o"; // ISO 8601
        }
    }
}
