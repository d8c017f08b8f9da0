using System;
using System.Globalization;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// Numbers that the page's script hands back (HtmlPage.Window.Eval), in the type the caller
    /// reads them as.
    /// </summary>
    public static class CustomNumber
    {
        /// <summary>
        /// value (a number, or its text in invariant form) as a T; T's default for null.
        /// </summary>
        public static T Cast<T>(object value)
        {
            if (value == null) return default(T);
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
