using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Util
{
    /// <summary>The page helpers of the Enterprise views that need no model expression.</summary>
    public static class WelvidexHtmlHelper
    {
        /// <summary>
        /// A submit button that posts its name as form_button_Name. onClick runs first; returning
        /// false from it keeps the form from being sent.
        /// </summary>
        public static IHtmlContent cButton(this IHtmlHelper html, string buttonName, string onClick = null)
        {
            TagBuilder button = new TagBuilder("button");
            button.Attributes["type"] = "submit";
            button.Attributes["name"] = "form_button_Name";
            button.Attributes["value"] = buttonName;
            if (onClick != null)
                button.Attributes["onclick"] = onClick;
            button.InnerHtml.Append(buttonName);
            return button;
        }

        public static IHtmlContent cValidationSummary(this IHtmlHelper html)
        {
            return html.ValidationSummary();
        }
    }

    /// <summary>The field helpers of the Enterprise views: the framework's helpers under the house names.</summary>
    public static class WelvidexGenericHtmlHelper
    {
        /// <summary>
        /// The field's name. A controller's helper (taken from the services) is in no view; it names
        /// the field by the expression's member path (m => m.A.B gives "A.B"), as a view does.
        /// </summary>
        public static string cNameFor<TModel, TResult>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TResult>> expression)
        {
            try
            {
                return html.NameFor(expression);
            }
            catch (InvalidOperationException)
            {
                List<string> names = new List<string>();
                for (Expression part = expression.Body is UnaryExpression convert ? convert.Operand : expression.Body; part is MemberExpression member; part = member.Expression)
                    names.Insert(0, member.Member.Name);
                return string.Join(".", names);
            }
        }

        public static string cIdFor<TModel, TResult>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TResult>> expression)
        {
            return html.IdFor(expression);
        }

        public static IHtmlContent cLabelFor<TModel, TResult>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TResult>> expression, string labelText)
        {
            return html.LabelFor(expression, labelText);
        }

        public static IHtmlContent cTextBoxFor<TModel, TResult>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TResult>> expression, object htmlAttributes = null)
        {
            return html.TextBoxFor(expression, htmlAttributes);
        }

        public static IHtmlContent cTextAreaFor<TModel, TResult>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TResult>> expression, object htmlAttributes)
        {
            return html.TextAreaFor(expression, htmlAttributes);
        }

        public static IHtmlContent cHiddenFor<TModel, TResult>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TResult>> expression)
        {
            return html.HiddenFor(expression);
        }

        public static IHtmlContent cDropDownListFor<TModel, TResult>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TResult>> expression, IEnumerable<SelectListItem> items)
        {
            return html.DropDownListFor(expression, items);
        }
    }
}
