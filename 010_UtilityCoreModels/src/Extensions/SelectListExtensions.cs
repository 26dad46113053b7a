/*
 * Converts drop-down option lists in both directions between the MVC SelectListItem and the
 * service layer's SelectListItemVo, copying only Text, Value and Selected.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Vo;

namespace Utility.Core.Extensions
{
    /// <summary>Drop-down options between the service layer's form and the MVC form.</summary>
    public static class SelectListExtensions
    {
        public static List<SelectListItem> ToSelectListItems(this List<SelectListItemVo> items)
        {
            // ConvertAll builds a new list in the same order; items must not be null.
            return items.ConvertAll(item => new SelectListItem(item.Text, item.Value, item.Selected));
        }

        public static List<SelectListItemVo> ToSelectListItemVos(this List<SelectListItem> items)
        {
            return items.ConvertAll(item => new SelectListItemVo { Text = item.Text, Value = item.Value, Selected = item.Selected });
        }
    }
}
