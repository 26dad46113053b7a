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
    }
}
