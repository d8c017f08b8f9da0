using System;
using CarpaClient.Utils;

namespace CarpaClient
{
    /// <summary>
    /// A date of a query (a date picker's value, a page parameter) as the text the server's queries
    /// take, "yyyy-MM-dd": DateToStr.doDateToStr(date, defaultValue) or date.doDateToStr(defaultValue).
    /// </summary>
    public static class DateToStr
    {
        /// <summary>
        /// defaultValue when there is no date; a text is taken as it is.
        /// </summary>
        public static string doDateToStr(this object date, string defaultValue)
        {
            if (date == null) return defaultValue;
            if (date is string) return (string)date;
            return StringHelper.DateToStr(date, defaultValue);
        }
    }
}
