/*
 * Helpers for formatting dates as text, merging two hash objects and building a backup file path.
 * DateToStr accepts a date or a string. CombineHash copies both inputs into a new object. GetPath
 * joins settings with today's date.
 */
using Carpa.Collections;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
namespace CarpaClient.Utils
{
    public static class StringHelper
    {
        public static String DateToStr(Object date)
        {
            // A string is returned unchanged, because it is treated as an already formatted date.
            if (date != null && date.GetType() == typeof(string)) return (string)date;
            return DateToStr(date, null);
        }

        public static String DateToStr(Object date, String defaultValue)
        {
            // A null date with no default is not returned here; it reaches the type check and
            // throws.
            if (date == null && defaultValue != null) return defaultValue;
            if (!(date is DateTime)) throw new ArgumentOutOfRangeException("date");
            return ((DateTime)date).ToString("yyyy-MM-dd");
        }

        public static IHashObject CombineHash(this IHashObject d1, IHashObject d2)
        {
            IHashObject r = new HashObject();

            // Both inputs are read but never changed. Keys from d1 are copied first so that d2
            // wins on any shared key.
            foreach (var kvp in d1)
            {
                r[kvp.Key] = d1[kvp.Key];
            }
            foreach (var kvp in d2)
            {
                r[kvp.Key] = d2[kvp.Key];
            }
            return r;
        }
        
        public static string GetPath(IHashObject pdata) {
            // sPath is joined directly, so it must end with a separator; for example "d:\\bk\\"
            // with "shop" gives d:\bk\shop_ plus today's yyyyMMdd plus .bak.
            return pdata.GetValue<string>("sPath", "c:\\") + pdata.GetValue<string>("databaseName", "") + "_" + DateTime.Today.ToString("yyyyMMdd") + ".bak";
        }
    }
}
