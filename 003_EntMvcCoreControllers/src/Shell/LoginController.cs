/*
 * Signs users in and out by keeping a WebSessionContext in the session. A GET to ProcessRequest
 * shows the sign-in view, first replacing the session context with an empty one when the page is
 * "Logout", and passes on the messages left in the session context. A POST looks the user up by id
 * and password. A row found becomes a new session context whose user type BaseController accepts
 * as signed in, and the user goes on to the home page. No row leaves the session as it was and
 * shows the view again with a model error.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Npgsql;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// STAND-IN for the Enterprise sign-in service, which is not part of this code. It checks a user
    /// id and password against dbo.MV_USER / dbo.MV_USER_SECURITY (db/schema.sql; one user per role
    /// in db/data.sql), puts the user into a new session context and opens the home page; Logout
    /// signs the session out (an empty session context).
    /// </summary>
    public class LoginController : Controller
    {
        /// <summary>
        /// "Login": the controller segment BaseController redirects to when a request has no user
        /// type.
        /// </summary>
        public static string ControllerName { get; } = nameof(LoginController).Replace("Controller", "");

        private const string SQL_GET_USER =
            "SELECT u.USER_ID, u.USER_TYPE, u.USER_ROLE, u.OFFICE_ID, u.LOC_ID, u.USER_LANGUAGE_PREFERENCE"
            + " FROM dbo.MV_USER u JOIN dbo.MV_USER_SECURITY s ON s.USER_ID = u.USER_ID"
            + " WHERE u.USER_ID = UPPER(@USER_ID) AND s.USER_PASSWORD = @USER_PASSWORD";

        private readonly string connectionString;

        public LoginController(IConfiguration configuration)
        {
            connectionString = configuration.GetConnectionString("Enterprise");
        }

        [HttpGet]
        [ActionName(ControllerConstants.ProcessRequest)]
        public ActionResult ShowSignIn(string displayPage)
        {
            if (displayPage == "Logout")
                HttpContext.Session.SetSessionContext(new WebSessionContext());
            // The messages a public page left (e.g. the self-registration's confirmation), once.
            WebSessionContext context = HttpContext.Session.GetSessionContext();
            ViewBag.Messages = context.AppErrors.Get();
            context.AppErrors.Clear();
            return View("Login");
        }

        [HttpPost]
        [ActionName(ControllerConstants.ProcessRequest)]
        public async Task<ActionResult> SignIn(string userId, string password)
        {
            // A missing field becomes an empty string, so FindUser can trim it; an empty id or
            // password simply finds no row.
            WebSessionContext context = await FindUser(userId ?? "", password ?? "");
            if (context == null)
            {
                ModelState.AddModelError("", "The user id or password is not correct.");
                return View("Login");
            }
            // Both fields get the client's address, or null when the connection does not report
            // one.
            context.IPAddress = context.WorkstationId = HttpContext.Connection.RemoteIpAddress?.ToString();
            HttpContext.Session.SetSessionContext(context);
            return RedirectToAction(ControllerConstants.ProcessRequest, GeneralController.ControllerName, new { VIEW_MODE = "Default" });
        }

        private async Task<WebSessionContext> FindUser(string userId, string password)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(SQL_GET_USER, connection))
            {
                // The id is trimmed here and upper-cased by the query, so " clerk " matches CLERK;
                // the password must match exactly.
                command.Parameters.AddWithValue("USER_ID", userId.Trim());
                command.Parameters.AddWithValue("USER_PASSWORD", password);
                await connection.OpenAsync();
                using (NpgsqlDataReader reader = await command.ExecuteReaderAsync())
                {
                    // Only the first matching row is read.
                    if (!await reader.ReadAsync())
                        return null;
                    // The columns are read in the order of SQL_GET_USER; IsInternal is true only
                    // for user type "I". A NULL in any of them makes GetString throw.
                    return new WebSessionContext
                    {
                        UserId = reader.GetString(0),
                        UserType = reader.GetString(1),
                        IsInternal = reader.GetString(1) == "I",
                        Role = reader.GetString(2),
                        OfficeId = reader.GetString(3),
                        LocId = reader.GetString(4),
                        UserLanguagePref = reader.GetString(5),
                    };
                }
            }
        }
    }
}
