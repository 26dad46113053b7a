using Microsoft.AspNetCore.Mvc.ModelBinding;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace Utility.Core.Interface
{
    /// <summary>Page helpers the controllers are given.</summary>
    public interface ICoreUtil
    {
        /// <summary>Shows the errors and messages on the page through the model state.</summary>
        void setModelErrors(AppErrors errors, ModelStateDictionary modelState);

        /// <summary>
        /// Shows a report or document: for mode "D" the stored document rptName (full path) is
        /// kept in the session (ReportPath) and url is the address under appUrl that sends it.
        /// </summary>
        void ShowOrPrintReport(string rptName, string parameters, string mode, string appUrl, out string url, WebSessionContext webContext);
    }
}
