using Microsoft.AspNetCore.Mvc.ModelBinding;
using Utility.Standard.Util;

namespace Utility.Core.Interface
{
    /// <summary>Page helpers the controllers are given.</summary>
    public interface ICoreUtil
    {
        /// <summary>Shows the errors and messages on the page through the model state.</summary>
        void setModelErrors(AppErrors errors, ModelStateDictionary modelState);
    }
}
