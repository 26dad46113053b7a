using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Utility.Core.Models;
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

        public void DoWebProLogicForIrpOO(bool isIrp, bool isOO, string modelName, WebSessionContext webContext)
        {
            webContext.ActiveSideMenu = modelName;
        }

        public string getModelNameFromActionResult(ActionResult result)
        {
            if (result is ViewResult view)
                return view.ViewName;
            if (result is RedirectToActionResult redirect)
                return redirect.RouteValues?["displayPage"]?.ToString() ?? redirect.ActionName;
            return null;
        }

        public void getSortExpressionsForDataTable(HttpRequest request, JQueryDataTableParamModel param, string[] columns, out string sortColumn, out SortDirection sortDirection)
        {
            int column;
            sortColumn = int.TryParse(request.Form["iSortCol_0"], out column) && column >= 0 && column < columns.Length ? columns[column] : string.Empty;
            sortDirection = StringUtil.equalsIgnoreCase(request.Form["sSortDir_0"], "desc") ? SortDirection.DESC : SortDirection.ASC;
        }
    }
}
