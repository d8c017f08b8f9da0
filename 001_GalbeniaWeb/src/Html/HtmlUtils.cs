using System;

namespace Galbenia.Web.Html
{
    public static class HtmlUtils
    {
        /// <summary>
        /// Two class lists as one ("a b"); an empty one is left out, null when both are.
        /// </summary>
        public static string JoinCssClass(string cssClass, string additionalCssClass)
        {
            if (String.IsNullOrEmpty(cssClass)) return String.IsNullOrEmpty(additionalCssClass) ? null : additionalCssClass;
            return String.IsNullOrEmpty(additionalCssClass) ? cssClass : cssClass + " " + additionalCssClass;
        }
    }
}
