/*
 * Serves a versioned POST endpoint that reports the status of permit applications to a caller
 * authenticated with HTTP Basic credentials. Each request takes its correlation ID from the
 * X-Correlation-Id header, or makes a new GUID, and echoes that ID in the response header. Before
 * any check runs, the request is written as a row in the UIC master log. Requests then pass
 * version, Basic header, body and credential checks, after which the query service's
 * per-application items are mapped to one HTTP status and body. Every response goes through the
 * tracked helpers, which update the same log row with the serialized response and status before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using GenServiceLayer.service;
using PermitServiceLayer.Service;
using GenUtil.Dto;
using GenUtil.Util;
using PermitWebApp.Models.Api;
using PermitGenUtil.Resources;

namespace PermitWebApp.Controllers.Api
{
    /// <summary>
    /// The action's tilde route overrides this prefix, so the endpoint path is
    /// api/v{version}/oo/application-status.
    /// </summary>
    [RoutePrefix("api/application")]
    public class ApplicationStatusController : ApiController
    {
        /// <summary>
        /// Versions are compared as exact strings, so a route version of "1.0" passes the route
        /// regex but is rejected here.
        /// </summary>
        private static readonly string[] SupportedApiVersions = new[] { "1" };
        private static readonly AppLogger _logger = new AppLogger(typeof(ApplicationStatusController));
        /// <summary>
        /// Both services are fetched from the locator once, when the type is initialized, and every
        /// request this controller handles shares them.
        /// </summary>
        private static readonly ApplicationStatusQueryService _applicationStatusQueryService = odowServiceLocator.getApplicationStatusQueryService();
        private static readonly UicMasterService _uicMasterService = odowServiceLocator.getUicMasterService();

        /// <summary>
        /// The route regex accepts a major version with an optional minor part, such as 1 or 2.5;
        /// an unsupported version still gets its own log row and a 400 carrying the correlation ID.
        /// </summary>
        [HttpPost]
        [Route("~/api/v{version:regex(^\\d+(\\.\\d+)?$)}/oo/application-status")]
        public async Task<IHttpActionResult> GetApplicationStatusesV1(string version, [FromBody] ApplicationStatusRequest request)
        {
            var correlationId = ResolveCorrelationId();
            SetCorrelationIdHeader(correlationId);

            if (!SupportedApiVersions.Contains(version))
            {
                var uicMasterForVersionError = CreateUicMasterRecord(request, correlationId);
                return CreateTrackedContent(
                    HttpStatusCode.BadRequest,
                    new ApiErrorResponse
                    {
                        CorrelationId = correlationId,
                        Message = ApiMessages.ApplicationStatus_UnsupportedApiVersion
                    },
                    correlationId,
                    uicMasterForVersionError);
            }

            // The handler resolves and sets the correlation ID again and creates its own log row
            // for the rest of the request.
            return await HandleApplicationStatuses(request);
        }

        /// <summary>
        /// Runs the checks in a fixed order: Basic header first, then body, then credentials. A
        /// malformed header answers 401 without reading the body, and a body with no application
        /// numbers answers 400 before the credential lookup.
        /// </summary>
        private async Task<IHttpActionResult> HandleApplicationStatuses(ApplicationStatusRequest request)
        {
            // The header is set again with the ID this method uses, so the response header matches
            // the correlation ID in the body and the log row.
            var correlationId = ResolveCorrelationId();
            SetCorrelationIdHeader(correlationId);
            // Null when the log insert fails; later updates then skip logging, and the request
            // still proceeds.
            var uicMaster = CreateUicMasterRecord(request, correlationId);

            string username;
            string password;
            string authenticationError;
            if (!TryGetBasicAuthCredentials(out username, out password, out authenticationError))
            {
                return CreateTrackedContent(
                    HttpStatusCode.Unauthorized,
                    new ApiErrorResponse
                    {
                        CorrelationId = correlationId,
                        Message = authenticationError
                    },
                    correlationId,
                    uicMaster);
            }

            List<string> applicationNumbers;
            HttpStatusCode validationStatusCode;
            ApiErrorResponse validationError;
            // On failure the out status is 400 from the body checks, or whatever status the
            // credential service chose.
            if (!TryValidateRequest(request, username, password, correlationId, out applicationNumbers, out validationStatusCode, out validationError))
            {
                return CreateTrackedContent(validationStatusCode, validationError, correlationId, uicMaster);
            }

            // PSUID and email are trimmed, with null becoming empty; the application numbers
            // arrive already cleaned and deduplicated by TryValidateRequest.
            var criteria = new ApplicationStatusQueryCriteria
            {
                PSUID = request.PSUID == null ? string.Empty : request.PSUID.Trim(),
                UserEmail = request.UserEmail == null ? string.Empty : request.UserEmail.Trim(),
                ApplicationNumbers = applicationNumbers,
                CorrelationId = correlationId,
                RequestPayload = SerializePayload(new
                {
                    correlationId,
                    request = CreateMaskedRequestForStorage(request)
                })
            };

            try
            {
                var results = await _applicationStatusQueryService.GetApplicationStatusesAsync(criteria);
                // A null result is treated as empty, which then answers 403 below, because All is
                // true on an empty sequence.
                if (results == null)
                {
                    results = new List<ApplicationStatusItem>();
                }
                // A single UNAUTHORIZED item decides the whole response, even when other items
                // succeeded, and it is checked before every other error code.
                var unauthorizedItem = results.FirstOrDefault(item => item.ErrorCode == "UNAUTHORIZED");
                if (unauthorizedItem != null)
                {
                    // Status 430 has no HttpStatusCode name, so the log row's FailureReason
                    // becomes the digits 430.
                    const HttpStatusCode inactiveAccountStatusCode = (HttpStatusCode)430;
                    return CreateTrackedContent(
                        inactiveAccountStatusCode,
                        new ApiErrorResponse
                        {
                            CorrelationId = correlationId,
                            Message = string.IsNullOrWhiteSpace(unauthorizedItem.ErrorMessage)
                                ? ApiMessages.ApplicationStatus_InactiveAccount
                                : unauthorizedItem.ErrorMessage
                        },
                        correlationId,
                        uicMaster);
                }

                var invalidRequestItem = results.FirstOrDefault(item => item.ErrorCode == "INVALID_REQUEST");
                // INVALID_REQUEST answers 400 only when every item carries it; in a mixed set,
                // those items fall through into the errors list.
                if (invalidRequestItem != null && results.All(item => item.ErrorCode == "INVALID_REQUEST"))
                {
                    return CreateTrackedContent(
                        HttpStatusCode.BadRequest,
                        new ApiErrorResponse
                        {
                            CorrelationId = correlationId,
                            Message = string.IsNullOrWhiteSpace(invalidRequestItem.ErrorMessage)
                                ? ApiMessages.ApplicationStatus_InvalidRequest
                                : invalidRequestItem.ErrorMessage
                        },
                        correlationId,
                        uicMaster);
                }

                // Answers 403 only when every item is a FORBIDDEN error. For example, one
                // FORBIDDEN item plus one found application answers 200, with the forbidden one
                // listed under errors.
                var allForRequestedApplications = results.All(item => item.HasError && item.ErrorCode == "FORBIDDEN");
                if (allForRequestedApplications)
                {
                    return CreateTrackedContent(
                        HttpStatusCode.Forbidden,
                        new ApiErrorResponse
                        {
                            CorrelationId = correlationId,
                            Message = ApiMessages.ApplicationStatus_RequestedApplicationsAccessDenied
                        },
                        correlationId,
                        uicMaster);
                }

                // Items without an error become result rows; HasError, not ErrorCode, decides
                // which list an item joins.
                var responses = results
                    .Where(item => !item.HasError)
                    .Select(item => new ApplicationStatusResponse
                    {
                        ApplicationNo = item.ApplicationNo,
                        PermitType = item.PermitType,
                        ApplicationStatus = item.ApplicationStatus,
                        SubmissionDate = item.SubmissionDate,
                        IssuedDate = item.IssuedDate,
                        PermitNo = item.PermitNo,
                        PermitVCEStatus = item.PermitVCEStatus,
                        StartDate = item.StartDate,
                        EndDate = item.EndDate
                    })
                    .ToList();

                // A blank error code defaults to NOT_FOUND and a blank message to the not-found
                // text, so an error item with no code counts as not found in the check below.
                var errors = results
                    .Where(item => item.HasError)
                    .Select(item => new ApplicationStatusErrorItem
                    {
                        ApplicationNo = item.ApplicationNo,
                        ErrorCode = string.IsNullOrWhiteSpace(item.ErrorCode) ? "NOT_FOUND" : item.ErrorCode,
                        Message = string.IsNullOrWhiteSpace(item.ErrorMessage) ? ApiMessages.ApplicationStatus_ApplicationNotFound : item.ErrorMessage
                    })
                    .ToList();

                // 404 needs no results and only NOT_FOUND errors; mixed codes such as NOT_FOUND
                // with FORBIDDEN answer 200 with an empty results list and both errors.
                if (responses.Count == 0 && errors.Count > 0)
                {
                    var allNotFound = errors.All(e => e.ErrorCode == "NOT_FOUND");
                    if (allNotFound)
                    {
                        return CreateTrackedContent(
                            HttpStatusCode.NotFound,
                            new ApiErrorResponse
                            {
                                CorrelationId = correlationId,
                                Message = ApiMessages.ApplicationStatus_NoneRequestedApplicationsFound
                            },
                            correlationId,
                            uicMaster);
                    }
                }

                // PSUID comes from the first item when that value is non-blank, otherwise from the
                // trimmed request PSUID, which may be empty.
                var psuidValue = results.FirstOrDefault() != null && !string.IsNullOrWhiteSpace(results.FirstOrDefault().PSUID)
                    ? results.FirstOrDefault().PSUID
                    : criteria.PSUID;

                // TimeStamp is UTC and written by the round-trip converter, so it ends in Z.
                var payload = new ApplicationStatusQueryResponse
                {
                    PSUID = psuidValue,
                    Results = responses,
                    Errors = errors,
                    TimeStamp = DateTime.UtcNow
                };

                return CreateTrackedOk(payload, correlationId, uicMaster);
            }
            catch (Exception ex)
            {
                // Exceptions from the query, the mapping or response building inside the try land
                // here; the 500 also sets the log row's ReturnStatus to -1.
                _logger.fatal("Error while processing application status request. CorrelationId: " + correlationId, ex);
                return CreateTrackedContent(HttpStatusCode.InternalServerError, new ApiErrorResponse
                {
                    CorrelationId = correlationId,
                    Message = ApiMessages.ApplicationStatus_InternalServerError
                }, correlationId, uicMaster);
            }
        }

        /// <summary>
        /// Returns true with the cleaned application numbers, or false with the status and error
        /// body to send. errorStatusCode defaults to 400 and is replaced only by a failed
        /// credential check.
        /// </summary>
        private bool TryValidateRequest(ApplicationStatusRequest request, string username, string password, string correlationId, out List<string> applicationNumbers, out HttpStatusCode errorStatusCode, out ApiErrorResponse errorResponse)
        {
            applicationNumbers = null;
            errorStatusCode = HttpStatusCode.BadRequest;
            errorResponse = null;

            // A missing body binds as null and shares this 400 with an absent or empty
            // applicationNo list.
            if (request == null || request.ApplicationNo == null || request.ApplicationNo.Count == 0)
            {
                errorStatusCode = HttpStatusCode.BadRequest;
                errorResponse = new ApiErrorResponse
                {
                    CorrelationId = correlationId,
                    Message = ApiMessages.ApplicationStatus_ApplicationNumbersRequired
                };
                return false;
            }

            // Blank or null entries are dropped, the rest are trimmed, and case-insensitive
            // duplicates are removed keeping the first spelling: ["  A1 ", "a1", "", "B2"] becomes
            // ["A1", "B2"].
            applicationNumbers = request.ApplicationNo
                .Where(a => !string.IsNullOrWhiteSpace(a))
                .Select(a => a.Trim())
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            // Reached when every entry was blank, for example [" ", ""].
            if (applicationNumbers.Count == 0)
            {
                errorStatusCode = HttpStatusCode.BadRequest;
                errorResponse = new ApiErrorResponse
                {
                    CorrelationId = correlationId,
                    Message = ApiMessages.ApplicationStatus_ApplicationNumbersRequired
                };
                return false;
            }

            // The service returns a validity flag, an optional status code and an optional
            // message; this endpoint's operation name is passed along with the credentials.
            var (isValid, statusCode, message) = _applicationStatusQueryService.ValidateUserCredentials(username, password, correlationId, "application-status");
            if (!isValid)
            {
                // A missing code falls back to 401 and a blank message to the
                // invalid-username-or-password text, so the service can override either one.
                var resolvedStatus = statusCode.HasValue
                    ? (HttpStatusCode)statusCode.Value
                    : HttpStatusCode.Unauthorized;

                var resolvedMessage = string.IsNullOrWhiteSpace(message)
                    ? ApiMessages.ApplicationStatus_InvalidUsernameOrPassword
                    : message;

                // A warning with the username is logged only for the plain 401 invalid-credentials
                // case, compared case-insensitively; other statuses and messages are not logged
                // here.
                if (resolvedStatus == HttpStatusCode.Unauthorized && string.Equals(resolvedMessage, ApiMessages.ApplicationStatus_InvalidUsernameOrPassword, StringComparison.OrdinalIgnoreCase))
                {
                    _logger.warn("Authentication failed for application-status. CorrelationId: " + correlationId + ", Username: " + (username ?? string.Empty));
                }

                errorStatusCode = resolvedStatus;
                errorResponse = new ApiErrorResponse
                {
                    CorrelationId = correlationId,
                    Message = resolvedMessage
                };
                return false;
            }

            return true;
        }

        /// <summary>
        /// On failure the outputs stay empty strings, never null, and errorMessage holds the text
        /// for the 401.
        /// </summary>
        private bool TryGetBasicAuthCredentials(out string username, out string password, out string errorMessage)
        {
            username = string.Empty;
            password = string.Empty;
            errorMessage = null;

            var authHeader = Request?.Headers?.Authorization;
            // The scheme match ignores case, so basic or BASIC also pass; a header with nothing
            // after the scheme fails here.
            if (authHeader == null || string.IsNullOrWhiteSpace(authHeader.Scheme) || !string.Equals(authHeader.Scheme, "Basic", StringComparison.OrdinalIgnoreCase) || string.IsNullOrWhiteSpace(authHeader.Parameter))
            {
                errorMessage = ApiMessages.ApplicationStatus_MissingAuthorizationHeader;
                return false;
            }

            try
            {
                // Invalid Base64 throws FormatException, which is caught below and given its own
                // encoding message.
                var rawCredentials = Convert.FromBase64String(authHeader.Parameter);
                var decoded = Encoding.UTF8.GetString(rawCredentials);
                var separatorIndex = decoded.IndexOf(':');
                // Splits at the first colon, so user:pa:ss yields user and pa:ss. No colon (-1)
                // and a leading colon (0) are both rejected.
                if (separatorIndex <= 0)
                {
                    errorMessage = ApiMessages.ApplicationStatus_InvalidCredentials;
                    return false;
                }

                username = decoded.Substring(0, separatorIndex);
                password = decoded.Substring(separatorIndex + 1);

                // Whitespace-only parts are rejected before trimming, so the credential check
                // never receives an empty username or password.
                if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
                {
                    errorMessage = ApiMessages.ApplicationStatus_InvalidCredentials;
                    return false;
                }

                // Both values are trimmed, so surrounding spaces in either one are not passed to
                // the credential check.
                username = username.Trim();
                password = password.Trim();

                return true;
            }
            catch (FormatException)
            {
                errorMessage = ApiMessages.ApplicationStatus_InvalidCredentialsEncoding;
                return false;
            }
        }

        /// <summary>
        /// The log row is updated before the result is returned, so the stored response matches
        /// what the client receives.
        /// </summary>
        private IHttpActionResult CreateTrackedOk(object payload, string correlationId, UICMasterDto uicMaster)
        {
            TryUpdateUicMasterResponse(uicMaster, HttpStatusCode.OK, payload, correlationId);
            return Ok(payload);
        }

        /// <summary>
        /// Works the same as CreateTrackedOk for any status, including the non-standard 430.
        /// </summary>
        private IHttpActionResult CreateTrackedContent(HttpStatusCode statusCode, object payload, string correlationId, UICMasterDto uicMaster)
        {
            TryUpdateUicMasterResponse(uicMaster, statusCode, payload, correlationId);
            return Content(statusCode, payload);
        }

        /// <summary>
        /// Builds and inserts the initial log row with the serialized request copy and a
        /// ReturnStatus of 0; the same DTO is later updated in place. An insert failure is logged
        /// and returns null instead of failing the request.
        /// </summary>
        private static UICMasterDto CreateUicMasterRecord(ApplicationStatusRequest request, string correlationId)
        {
            var uicMaster = new UICMasterDto
            {
                InterfaceType = Interface.OOAPI,
                Operation = InterfaceOperations.ApplicationStatus,
                RequestXml = SerializePayload(new
                {
                    correlationId,
                    request = CreateMaskedRequestForStorage(request)
                }),
                ReturnStatus = "0",
                FailureCode = string.Empty,
                FailureReason = string.Empty,
                ResponseXml = string.Empty,
                LastUpdTs = DateTime.Now,
                LastUpdUser = "OOAPI",
                WorkStation = "::1",
                OfficeId = "V52"
            };

            try
            {
                _uicMasterService.InsertIntoUicMaster(uicMaster);
                return uicMaster;
            }
            catch (Exception ex)
            {
                _logger.fatal("Failed to insert UICMASTER request log. CorrelationId: " + correlationId, ex);
                return null;
            }
        }

        /// <summary>
        /// Overwrites the row's response, status and failure fields and saves it; errors are logged
        /// and swallowed, so logging never changes the HTTP result.
        /// </summary>
        private static void TryUpdateUicMasterResponse(UICMasterDto uicMaster, HttpStatusCode statusCode, object payload, string correlationId)
        {
            if (uicMaster == null)
            {
                return;
            }

            try
            {
                uicMaster.ResponseXml = SerializePayload(new
                {
                    correlationId,
                    statusCode = (int)statusCode,
                    payload
                });
                // ReturnStatus is -1 for 5xx and 0 otherwise, so 4xx answers still count as 0
                // while carrying a failure code.
                uicMaster.ReturnStatus = IsFatalStatusCode(statusCode) ? "-1" : "0";
                if ((int)statusCode >= 400)
                {
                    // For example, 404 stores 404 and NotFound; 430 has no enum name, so both
                    // fields become 430.
                    uicMaster.FailureCode = ((int)statusCode).ToString();
                    uicMaster.FailureReason = statusCode.ToString();
                }
                else
                {
                    uicMaster.FailureCode = string.Empty;
                    uicMaster.FailureReason = string.Empty;
                }
                uicMaster.LastUpdTs = DateTime.Now;
                uicMaster.LastUpdUser = "OOAPI";

                _uicMasterService.UpdateUicMaster(uicMaster);
            }
            catch (Exception ex)
            {
                _logger.fatal("Failed to update UICMASTER response log. CorrelationId: " + correlationId, ex);
            }
        }

        private static bool IsFatalStatusCode(HttpStatusCode statusCode)
        {
            return (int)statusCode >= 500;
        }

        /// <summary>
        /// Returns a new request with the same PSUID and email and a new list holding the same
        /// application numbers, so storage does not share the caller's list instance; null stays
        /// null.
        /// </summary>
        private static ApplicationStatusRequest CreateMaskedRequestForStorage(ApplicationStatusRequest request)
        {
            if (request == null)
            {
                return null;
            }

            return new ApplicationStatusRequest
            {
                PSUID = request.PSUID,
                UserEmail = request.UserEmail,
                ApplicationNo = request.ApplicationNo == null ? null : new List<string>(request.ApplicationNo)
            };
        }

        /// <summary>
        /// Null gives an empty string; if Json.NET throws, the object's ToString is stored instead,
        /// so the log still gets a value.
        /// </summary>
        private static string SerializePayload(object payload)
        {
            if (payload == null)
            {
                return string.Empty;
            }

            try
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(payload);
            }
            catch
            {
                return payload.ToString();
            }
        }

        /// <summary>
        /// Uses the first X-Correlation-Id value as sent, without trimming. If that value is blank
        /// or the header is absent, a new GUID is made as 32 hex digits without hyphens, even when
        /// later values exist.
        /// </summary>
        private string ResolveCorrelationId()
        {
            IEnumerable<string> headerValues;
            if (Request.Headers.TryGetValues("X-Correlation-Id", out headerValues))
            {
                var value = headerValues.FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }
            }

            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Writes through HttpContext.Current, so it does nothing when no current HTTP context or
        /// response is available.
        /// </summary>
        private static void SetCorrelationIdHeader(string correlationId)
        {
            if (HttpContext.Current != null && HttpContext.Current.Response != null)
            {
                HttpContext.Current.Response.Headers["X-Correlation-Id"] = correlationId;
            }
        }
    }
}
