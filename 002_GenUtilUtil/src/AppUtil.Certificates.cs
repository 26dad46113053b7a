using System;
using System.IO;
using System.Net.Mail;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>
        /// GEN4251 when the value is not an e-mail address.
        /// </summary>
        public static AppErrors ValidateEmailId(string label, string value)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                new MailAddress(value);
            }
            catch (FormatException)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", new[] { label }));
            }
            return appErrors;
        }

        /// <summary>
        /// Hands the report file at path to the browser: copies it into the site's Reports folder
        /// and opens it in a window of its own (relativePath leads from the page's folder to the
        /// site's root). mode "D" downloads; any other shows it the same way. Gives the message
        /// to show, empty when there is none.
        /// </summary>
        public static string ShowOrPrintReport(Page page, string path, string reportName, string mode, string relativePath)
        {
            string name = Path.GetFileName(path);
            string folder = page.Server.MapPath("~/Reports");
            Directory.CreateDirectory(folder);
            File.Copy(path, Path.Combine(folder, name), true);
            ScriptManager.RegisterStartupScript(page, page.GetType(), "ShowReport",
                "window.open('" + relativePath + "Reports/" + name + "','" + reportName.Replace(" ", "") + "');", true);
            return string.Empty;
        }

        /// <summary>
        /// Hides the page's progress bar once a download started by a postback has come back
        /// (the response sets the cookie "fileDownload").
        /// </summary>
        public static void registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(Page page)
        {
            ScriptManager.RegisterStartupScript(page, page.GetType(), "CookieCheckingForProgressBar",
                "setInterval(function(){if(document.cookie.indexOf('fileDownload=true')>=0){document.cookie='fileDownload=; path=/';"
                + "var bar=document.getElementById('imgProcessing');if(bar){bar.style.display='none';}}},1000);", true);
        }

        /// <summary>
        /// The file path of the site path (~/...), also outside a request.
        /// </summary>
        public static string getServerMapPathForAsync(string path)
        {
            return HostingEnvironment.MapPath(path);
        }

        /// <summary>
        /// Sends the file as the response, for the browser to open or save.
        /// </summary>
        public static void fileOpenSaveCancelDisplay(HttpResponse response, string path)
        {
            response.Clear();
            response.ContentType = "application/octet-stream";
            response.AppendHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(path));
            response.SetCookie(new HttpCookie("fileDownload", "true") { Path = "/" });
            response.TransmitFile(path);
            response.End();
        }

        /// <summary>
        /// The time in Ontario (Eastern time).
        /// </summary>
        public static DateTime getCanadianTime()
        {
            return TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/Toronto");
        }
    }
}
