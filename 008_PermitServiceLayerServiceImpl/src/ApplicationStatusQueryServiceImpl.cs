/*
 * Answers status queries for permit applications. GetApplicationStatusesAsync cleans the requested
 * numbers, loads supplement rows for the numeric ones, resolves the caller's user records by
 * PSUID, and returns one ApplicationStatusItem per supplement record or per rejected number.
 * ReadSupplementDtos collapses rows into a dictionary keyed by the invariant-culture application
 * number, and the query loop looks records up with the same formatting. Access rests on user ids
 * and account numbers gathered from every user sharing the PSUID, plus a flag set when any of them
 * holds a configured service-provider role. ValidateUserCredentials separately checks a username,
 * password and function assignment and reports an HTTP-style status code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using GenDataLayer.Dao;
using GenUtil.Util;
using Newtonsoft.Json;
using PermitGenUtil.Resources;
using PermitDataLayer.Dao;
using PermitServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;

namespace PermitServiceLayer.Service.Impl
{
    public class ApplicationStatusQueryServiceImpl : ApplicationStatusQueryService
    {
        /// <summary>
        /// Compared ignoring case; a record whose PermitCode is not listed yields an
        /// UNSUPPORTED_PERMIT_TYPE item instead of status data.
        /// </summary>
        private static readonly HashSet<string> AllowedPermitCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AN03", "AN04", "AN05", "AN06", "AN07", "AN08",
            "AN09", "AN10", "AN11", "AN12", "SN01"
        };

        /// <summary>
        /// Compared ignoring case but without trimming, so a stored value of " SUBMITTED" would not
        /// match and produces an INVALID_REQUEST item.
        /// </summary>
        private static readonly HashSet<string> AllowedApplicationStatuses = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SUBMITTED",
            "COMPLETED"
        };

        /// <summary>
        /// Fetches the users by PSUID, fetches the application suppliment Dtos for the requested application numbers,
        /// checks access, permit type and application status, and parses them into ApplicationStatusItem.
        /// Then returns the list of ApplicationStatusItem.
        /// </summary>
        /// <param name="criteria">Accepts the PSUID and the application numbers as parameter.</param>
        /// <returns>Returns the list of ApplicationStatusItem.</returns>
        public async Task<IReadOnlyList<ApplicationStatusItem>> GetApplicationStatusesAsync(ApplicationStatusQueryCriteria criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }

            List<string> invalidApplicationNumbers;
            var applicationNumbers = NormalizeApplicationNumbers(criteria.ApplicationNumbers, out invalidApplicationNumbers);
            var psuid = criteria.PSUID?.Trim();
            // A blank PSUID short-circuits to a single INVALID_REQUEST item, whatever application
            // numbers were sent; non-numeric numbers collected above are then not reported.
            if (string.IsNullOrWhiteSpace(psuid))
            {
                return BuildInvalidRequestResponse();
            }

            ODSupplementDao odSupp = odowDaoFactory.getODSupplementDao();
            // Rows for all numeric numbers are fetched in one call; an empty list is still passed
            // to the DAO.
            var records = ReadSupplementDtos(odSupp.GetSupplimentByApplicationNbrs(applicationNumbers));

            var allowedUserIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var allowedAccountNumbers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var accountBasedAccess = false;

            var users = (await GenDaoFactory.getMvUserSecurityDao().GetUsersByPsuidAsync(psuid)).ToList();
            if (users.Count == 0)
            {
                return BuildNoUserFoundResponse();
            }

            // One inactive record ("I" after trimming, any case) among the PSUID's users rejects
            // the whole request with UNAUTHORIZED, even when the other records are active.
            if (users.Any(user => string.Equals(user.UserStatusInd?.Trim(), "I", StringComparison.OrdinalIgnoreCase)))
            {
                return BuildInactiveUserResponse();
            }

            foreach (var user in users)
            {
                if (!string.IsNullOrWhiteSpace(user.UserId))
                {
                    allowedUserIds.Add(user.UserId.Trim());
                }

                if (!string.IsNullOrWhiteSpace(user.AccountNbr))
                {
                    allowedAccountNumbers.Add(user.AccountNbr.Trim());
                }

                // The configured list is split on commas without trimming each entry, and Contains
                // compares case-sensitively, so a setting of "A, B" matches role "A" but not "B".
                // A single matching user turns on account-based access for the whole request.
                if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(user.RoleName))
                {
                    accountBasedAccess = true;
                }
            }

            var response = new List<ApplicationStatusItem>();
            // Non-numeric inputs come first in the response, in input order, each reported as
            // NOT_FOUND.
            foreach (var invalidApplicationNumber in invalidApplicationNumbers)
            {
                response.Add(CreateErrorItem(
                    invalidApplicationNumber,
                    "NOT_FOUND",
                    ApiMessages.ApplicationStatus_ApplicationNotFound));
            }

            if (applicationNumbers.Count == 0)
            {
                // With nothing requested at all (null, empty or all-blank input), one NOT_FOUND
                // item with an empty application number is returned so the response is never
                // empty.
                if (response.Count == 0)
                {
                    response.Add(CreateErrorItem(
                        string.Empty,
                        "NOT_FOUND",
                        ApiMessages.ApplicationStatus_ApplicationNotFound));
                }
            }
            else
            {
                foreach (var applicationNumberValue in applicationNumbers)
                {
                    // Invariant formatting reproduces the keys built in ReadSupplementDtos, so an
                    // input of "012" looks up "12".
                    var applicationKey = applicationNumberValue.ToString(CultureInfo.InvariantCulture);
                    if (!records.TryGetValue(applicationKey, out var applicationRecords) || applicationRecords == null || applicationRecords.Count == 0)
                    {
                        response.Add(CreateErrorItem(
                            applicationKey,
                            "NOT_FOUND",
                            ApiMessages.ApplicationStatus_ApplicationNotFound));
                        continue;
                    }

                    // Each supplement record of the application is judged separately, so one
                    // number can yield several items, mixing errors and status entries.
                    foreach (var record in applicationRecords)
                    {
                        // Checks run in the order access, permit code, status, and the first
                        // failure decides the record's single error item, so a caller without
                        // access never sees the permit type or status.
                        if (!HasApplicationAccess(record, accountBasedAccess, allowedAccountNumbers, allowedUserIds))
                        {
                            response.Add(CreateErrorItem(
                                applicationKey,
                                "FORBIDDEN",
                                ApiMessages.ApplicationStatus_AccessDenied));
                            continue;
                        }

                        if (!AllowedPermitCodes.Contains(record.PermitCode ?? string.Empty))
                        {
                            response.Add(CreateErrorItem(
                                applicationKey,
                                "UNSUPPORTED_PERMIT_TYPE",
                                ApiMessages.ApplicationStatus_UnsupportedPermitType));
                            continue;
                        }

                        if (!AllowedApplicationStatuses.Contains(record.SuppStateInd ?? string.Empty))
                        {
                            response.Add(CreateErrorItem(
                                applicationKey,
                                "INVALID_REQUEST",
                                string.Format(ApiMessages.ApplicationStatus_InvalidApplicationStatus, record.SuppStateInd)));
                            continue;
                        }

                        response.Add(MapToApplicationStatusItem(record, applicationKey, psuid));
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Splits raw inputs into distinct parsed integers and distinct non-numeric strings, both
        /// kept in first-seen order, and drops blanks. For [" 12", "012", "abc", "ABC", "", "7"]
        /// the result is [12, 7] with invalid ["abc"], since "012" parses to 12 and "ABC" equals
        /// "abc" ignoring case. NumberStyles.Integer accepts surrounding whitespace and a leading
        /// sign, so "-5" is kept as -5; values outside the int range fail to parse and are listed
        /// as invalid.
        /// </summary>
        private static List<int> NormalizeApplicationNumbers(IReadOnlyList<string> applicationNumbers, out List<string> invalidApplicationNumbers)
        {
            var validApplicationNumbers = new List<int>();
            invalidApplicationNumbers = new List<string>();
            var seenApplicationNumbers = new HashSet<int>();
            var seenInvalidApplicationNumbers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // The out list is already assigned here, so callers get an empty, non-null list for
            // null input.
            if (applicationNumbers == null)
            {
                return validApplicationNumbers;
            }

            foreach (var applicationNumberValue in applicationNumbers)
            {
                if (string.IsNullOrWhiteSpace(applicationNumberValue))
                {
                    continue;
                }

                var trimmedValue = applicationNumberValue.Trim();
                if (!int.TryParse(trimmedValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsedValue))
                {
                    if (seenInvalidApplicationNumbers.Add(trimmedValue))
                    {
                        invalidApplicationNumbers.Add(trimmedValue);
                    }

                    continue;
                }

                if (seenApplicationNumbers.Add(parsedValue))
                {
                    validApplicationNumbers.Add(parsedValue);
                }
            }

            return validApplicationNumbers;
        }

        /// <summary>
        /// Ordinal equality whose time does not depend on where the two strings differ.
        /// </summary>
        private static bool FixedTimeEquals(string left, string right)
        {
            // Two nulls compare equal; exactly one null compares unequal.
            if (left == null || right == null)
                return left == right;
            // Seeding with the XOR of the lengths makes any length mismatch nonzero even when one
            // string is a prefix of the other, e.g. "abc" against "abcd"; the loop then touches
            // every position of the shorter string, so the running time depends only on the
            // lengths.
            int difference = left.Length ^ right.Length;
            for (int i = 0; i < left.Length && i < right.Length; i++)
                difference |= left[i] ^ right[i];
            return difference == 0;
        }

        /// <summary>
        /// The three request-level responses carry no ApplicationNo because they describe the whole
        /// call rather than one application.
        /// </summary>
        private static IReadOnlyList<ApplicationStatusItem> BuildInvalidRequestResponse()
        {
            return new ApplicationStatusItem[]
            {
                new ApplicationStatusItem
                {
                    HasError = true,
                    ErrorCode = "INVALID_REQUEST",
                    ErrorMessage = ApiMessages.ApplicationStatus_PsuidRequired
                }
            };
        }

        private static IReadOnlyList<ApplicationStatusItem> BuildNoUserFoundResponse()
        {
            return new ApplicationStatusItem[]
            {
                new ApplicationStatusItem
                {
                    HasError = true,
                    ErrorCode = "INVALID_REQUEST",
                    ErrorMessage = ApiMessages.ApplicationStatus_UserNotFound
                }
            };
        }

        private static IReadOnlyList<ApplicationStatusItem> BuildInactiveUserResponse()
        {
            return new ApplicationStatusItem[]
            {
                new ApplicationStatusItem
                {
                    HasError = true,
                    ErrorCode = "UNAUTHORIZED",
                    ErrorMessage = ApiMessages.ApplicationStatus_InactiveAccount
                }
            };
        }

        private static ApplicationStatusItem CreateErrorItem(string applicationNo, string errorCode, string errorMessage)
        {
            return new ApplicationStatusItem
            {
                ApplicationNo = applicationNo,
                HasError = true,
                ErrorCode = errorCode,
                ErrorMessage = errorMessage
            };
        }

        /// <summary>
        /// Grants access when the record's service-provider number is one of the caller's accounts
        /// (service-provider callers only), otherwise when the record's own account number is one
        /// of them, otherwise when the caller created it. For a service-provider caller, a nonzero
        /// provider number that is not among the providers registered for the record's account
        /// denies access before the later checks. Example: provider 42 listed in the caller's
        /// accounts returns true; 42 unlisted and absent from the providers of the record's account
        /// returns false; provider 0 falls through.
        /// </summary>
        private static bool HasApplicationAccess(
            ODSupplementDto record,
            bool accountBasedAccess,
            HashSet<string> allowedAccountNumbers,
            HashSet<string> allowedUserIds)
        {
            if (accountBasedAccess)
            {
                var serviceCenterAccountNbr = record.SrvcProviderCan.HasValue && record.SrvcProviderCan.Value > 0
                    ? record.SrvcProviderCan.Value.ToString(CultureInfo.InvariantCulture)
                    : string.Empty;

                if (!string.IsNullOrWhiteSpace(serviceCenterAccountNbr) &&
                    allowedAccountNumbers.Contains(serviceCenterAccountNbr.Trim()))
                {
                    return true;
                }

                // This lookup runs once per record, and only when the provider number did not
                // match the caller's accounts directly.
                var authorizedAbls = odowServiceLocator.getMcsPermitSrvcProviderService()
                                        .getMcsPermitSrvcProviderDtosByAccountNbr(record.AccountNbr);
                if (record.SrvcProviderCan != 0 && !authorizedAbls.Any(a => a.SrvcPrvdrId == record.SrvcProviderCan))
                {
                    return false;
                }
            }

            // Callers without the service-provider role start here; an account number of zero or
            // below never matches.
            if (allowedAccountNumbers.Count > 0)
            {
                var applicationAccountNbr = record.AccountNbr > 0
                    ? record.AccountNbr.ToString(CultureInfo.InvariantCulture)
                    : string.Empty;

                if (!string.IsNullOrWhiteSpace(applicationAccountNbr) &&
                    allowedAccountNumbers.Contains(applicationAccountNbr.Trim()))
                {
                    return true;
                }
            }

            // Last resort: a blank CreateUserId never matches any caller.
            return !string.IsNullOrWhiteSpace(record.CreateUserId) && allowedUserIds.Contains(record.CreateUserId.Trim());
        }

        /// <summary>
        /// Dates equal to DateTime.MinValue become null; submission and issued dates are converted
        /// to UTC while start and end dates keep their stored kind.
        /// </summary>
        private static ApplicationStatusItem MapToApplicationStatusItem(ODSupplementDto record, string applicationNo, string psuid)
        {
            return new ApplicationStatusItem
            {
                ApplicationNo = applicationNo,
                PermitType = ResolvePermitType(record),
                ApplicationStatus = record.SuppStateInd,
                SubmissionDate = ToUtcNullable(record.CreateTS),
                IssuedDate = ToUtcNullable(record.StatusEffDate),
                PermitNo = record.PermitNbr,
                PermitVCEStatus = record.PermitStatus,
                StartDate = ToNullable(record.SuppEffDate),
                EndDate = ToNullable(record.PermitStatusDT),
                PSUID = psuid
            };
        }

        /// <summary>
        /// ReadSupplementDtos fills GenSvcPermitName and SuppTypeInd from the same PERMIT_TYPE
        /// column, so a blank PERMIT_TYPE makes this fall back to the permit code.
        /// </summary>
        private static string ResolvePermitType(ODSupplementDto record)
        {
            if (!string.IsNullOrWhiteSpace(record.GenSvcPermitName))
            {
                return record.GenSvcPermitName.Trim();
            }

            if (!string.IsNullOrWhiteSpace(record.SuppTypeInd))
            {
                return record.SuppTypeInd.Trim();
            }

            return record.PermitCode ?? string.Empty;
        }

        private static DateTime? ToNullable(DateTime value)
        {
            return value == DateTime.MinValue ? (DateTime?)null : value;
        }

        /// <summary>
        /// Unspecified values are treated as server-local time before conversion; for example an
        /// unspecified 10:00 on a host at UTC+2 becomes 08:00 UTC.
        /// </summary>
        private static DateTime? ToUtcNullable(DateTime value)
        {
            if (value == DateTime.MinValue)
            {
                return null;
            }

            if (value.Kind == DateTimeKind.Utc)
            {
                return value;
            }

            if (value.Kind == DateTimeKind.Local)
            {
                return value.ToUniversalTime();
            }

            return DateTime.SpecifyKind(value, DateTimeKind.Local).ToUniversalTime();
        }

        /// <summary>
        /// Groups the rows of the first table by APPLICATION_NO string, dropping rows whose dedup
        /// key was already seen; a row lacking that column or holding DBNull falls under key "0",
        /// which no requested number other than 0 looks up.
        /// </summary>
        private static Dictionary<string, List<ODSupplementDto>> ReadSupplementDtos(DataSet dataSet)
        {
            var records = new Dictionary<string, List<ODSupplementDto>>(StringComparer.OrdinalIgnoreCase);
            var seenApplications = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return records;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                var applicationNbr = GetInt(row, "APPLICATION_NO");
                var applicationKey = applicationNbr.ToString(CultureInfo.InvariantCulture);
                var permitNumber = GetString(row, "PERMIT_NO");
                var permitRowKey = BuildPermitRowKey(
                    applicationKey,
                    permitNumber,
                    GetString(row, "PERMIT_CD"),
                    GetString(row, "APPLICATION_STATUS"),
                    GetString(row, "PERMIT_VCE_STATUS"),
                    GetString(row, "PERMIT_TYPE"));

                // Only the first row with a given key survives, so later duplicates cannot add or
                // change a record.
                if (!seenApplications.Add(permitRowKey))
                {
                    continue;
                }

                if (!records.TryGetValue(applicationKey, out var applicationRecords))
                {
                    applicationRecords = new List<ODSupplementDto>();
                    records[applicationKey] = applicationRecords;
                }

                var submittedDate = GetDateTime(row, "SUBMISSION_DATE");
                // A row without a submission date borrows the CreateTS of the application's first
                // record, which may itself be MinValue and then maps to null.
                if (submittedDate == DateTime.MinValue && applicationRecords.Count > 0)
                {
                    submittedDate = applicationRecords[0].CreateTS;
                }

                applicationRecords.Add(new ODSupplementDto
                {
                    ApplicationNbr = applicationNbr,
                    AccountNbr = GetInt(row, "ACCOUNT_NBR"),
                    PermitNbr = permitNumber,
                    PermitCode = GetString(row, "PERMIT_CD"),
                    SrvcProviderCan = GetInt(row, "SRVC_PROVIDER_CAN"),
                    SuppTypeInd = GetString(row, "PERMIT_TYPE"),
                    GenSvcPermitName = GetString(row, "PERMIT_TYPE"),
                    CreateUserId = GetString(row, "CREATE_USERID"),
                    CreateTS = submittedDate,
                    StatusEffDate = GetDateTime(row, "ISSUED_DATE"),
                    SuppEffDate = GetDateTime(row, "START_DATE"),
                    PermitStatus = GetString(row, "PERMIT_VCE_STATUS"),
                    PermitStatusDT = GetDateTime(row, "END_DATE"),
                    SuppStateInd = GetString(row, "APPLICATION_STATUS")
                });
            }

            return records;
        }

        /// <summary>
        /// A permit number alone identifies the row within its application; without one, the code,
        /// status, VCE status and type are combined. Application "5" with permit "P1" gives "5|P1";
        /// with a blank permit, code "AN03", status "SUBMITTED" and the other two empty, it gives
        /// "5|AN03|SUBMITTED||".
        /// </summary>
        private static string BuildPermitRowKey(
            string applicationKey,
            string permitNumber,
            string permitCode,
            string applicationStatus,
            string permitVceStatus,
            string permitType)
        {
            var permitIdentity = string.IsNullOrWhiteSpace(permitNumber)
                ? $"{permitCode}|{applicationStatus}|{permitVceStatus}|{permitType}"
                : permitNumber;

            return $"{applicationKey}|{permitIdentity}";
        }

        /// <summary>
        /// These readers return "", 0 or DateTime.MinValue for a missing column or DBNull, and the
        /// rest of the class treats those defaults as absent values.
        /// </summary>
        private static string GetString(DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName) && row[columnName] != DBNull.Value
                ? Convert.ToString(row[columnName])
                : string.Empty;
        }

        /// <summary>
        /// Convert.ToInt32 throws on text that is not numeric or exceeds the int range; nothing
        /// here catches it, so it leaves GetApplicationStatusesAsync as an exception.
        /// </summary>
        private static int GetInt(DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName) && row[columnName] != DBNull.Value
                ? Convert.ToInt32(row[columnName], CultureInfo.InvariantCulture)
                : 0;
        }

        private static DateTime GetDateTime(DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName) && row[columnName] != DBNull.Value
                ? Convert.ToDateTime(row[columnName], CultureInfo.InvariantCulture)
                : DateTime.MinValue;
        }

        /// <summary>
        /// Validates the username, password, and function access of the user.
        /// </summary>
        /// <returns>
        /// Item1: true if valid; Item2: HTTP status code on failure; Item3: error message on failure.
        /// </returns>
        public (bool IsValid, int? HttpStatusCode, string ErrorMessage) ValidateUserCredentials(string username, string password, string correlationId, String functionUrl)
        {
            // Steps run in a fixed order, so a caller only learns about function access after the
            // username and password have passed.
            if (string.IsNullOrWhiteSpace(username))
                return (false, 401, ApiMessages.ApplicationStatus_UsernameRequired);

            var daoInstance = GenDaoFactory.getMvUserSecurityDao();

            var mvUserSecurityDto = daoInstance.getMvUserSecurityDtoByUserId(username);

            if (mvUserSecurityDto == null)
            {
                // An unknown user and a wrong password return the same status and message.
                return (false, 401, ApiMessages.ApplicationStatus_InvalidUsernameOrPassword);
            }

            if (!FixedTimeEquals(password, mvUserSecurityDto.UserPassword))
            {
                return (false, 401, ApiMessages.ApplicationStatus_InvalidUsernameOrPassword);
            }

            // A missing function assignment is the only case reported as 403 rather than 401.
            if (!daoInstance.isFunctionAssignedToUser(username, functionUrl))
                return (false, 403, ApiMessages.ApplicationStatus_AccessDeniedService);

            return (true, null, null);
        }
    }
}
