using System.IO;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Utility.Core.Util;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Sends the document that ICoreUtil.ShowOrPrintReport put into the session (ReportPath), at
    /// CoreUtil.DocumentPath; a session without one gets 404.
    /// </summary>
    public class ReportController : Controller
    {
        public ActionResult Document()
        {
            WebSessionContext webContext = HttpContext.Session.GetSessionContext();
            if (string.IsNullOrEmpty(webContext.ReportPath) || !System.IO.File.Exists(webContext.ReportPath))
                return NotFound();
            string contentType;
            if (!new FileExtensionContentTypeProvider().TryGetContentType(webContext.ReportPath, out contentType))
                contentType = "application/octet-stream";
            return PhysicalFile(webContext.ReportPath, contentType, webContext.ReportTitle);
        }
    }
}
