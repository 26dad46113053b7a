using System;

namespace Utility.Core.MVC
{
    /// <summary>
    /// Names the pages of a controller (comma-separated) that may be opened from a copied URL, such
    /// as pop-ups and links from a grid. The controllers carry it; no check reads it yet.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SecurityURlCopyValidateAttribute : Attribute
    {
        public SecurityURlCopyValidateAttribute() { }

        public SecurityURlCopyValidateAttribute(string pageNames) { }
    }
}
