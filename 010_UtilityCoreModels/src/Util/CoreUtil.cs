using Microsoft.AspNetCore.Mvc.ModelBinding;
using Utility.Core.Interface;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    public class CoreUtil : ICoreUtil
    {
        /// <summary>
        /// Every entry (error, warning or information) goes into the model state under its field
        /// name, or under "" when it has none, so the page's validation summary lists it.
        /// </summary>
        public void setModelErrors(AppErrors errors, ModelStateDictionary modelState)
        {
            if (errors == null || errors.size() == 0)
                return;
            foreach (AppError error in errors.getIrpError())
                modelState.AddModelError(error.FieldName ?? string.Empty, error.getMessage());
        }

        /// <summary>The address (under appUrl) that sends the session's ReportPath.</summary>
        public const string DocumentPath = "/Report/Document";

        public void ShowOrPrintReport(string rptName, string parameters, string mode, string appUrl, out string url, WebSessionContext webContext)
        {
            webContext.ReportPath = rptName;
            webContext.ReportTitle = System.IO.Path.GetFileName(rptName);
            url = appUrl + DocumentPath;
        }
    }
}
