using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The statuses of applications for the Web API (Impl.ApplicationStatusQueryServiceImpl).
    /// </summary>
    public interface ApplicationStatusQueryService
    {
        /// <summary>
        /// One item per supplement of each requested application that the PSUID's users may see,
        /// and an error item for each application that can't be answered.
        /// </summary>
        Task<IReadOnlyList<ApplicationStatusItem>> GetApplicationStatusesAsync(ApplicationStatusQueryCriteria criteria);

        /// <summary>
        /// Checks the caller's user name and password and that the user may use the function;
        /// on failure the HTTP status (401 or 403) and the message.
        /// </summary>
        (bool IsValid, int? HttpStatusCode, string ErrorMessage) ValidateUserCredentials(string username, string password, string correlationId, String functionUrl);
    }
}
