/*
 * Formats a boxed DateTime as an invariant yyyy-MM-dd string; the one-argument form returns
 * strings unchanged and null as null.
 */
using System;

namespace ZalmeZa.Utils
{
    public class StringHelper
    {
        
        public static String DateToStr (Object date)
        {
            if (date != null && date.GetType() == typeof(String))
                return (String)date;
            else
                return DateToStr(date, null);
        }

        public static String DateToStr (Object date, String defaultValue)
        {
            // A null date returns defaultValue when one is given, otherwise null.
            if (date == null && defaultValue != null)
                return defaultValue;
            if (date == null)
                return null;
            if(!(date is DateTime))
                throw new ArgumentOutOfRangeException("date");
            // Invariant format info keeps the output the same under every current culture.
            return ((DateTime)date).ToString("yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }
    }
}
