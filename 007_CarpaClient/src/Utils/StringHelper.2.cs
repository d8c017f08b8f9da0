/*
 * Formats dates as yyyy-MM-dd, merges two hash objects into a new one, and builds a dated backup
 * file path from settings in a hash object.
 */
using System;
using Carpa.Collections;

namespace CarpaClient.Utils
{
    public class StringHelper
    {
        public static string DateToStr(object date)
        {
            if (date != null && date.GetType() == typeof(string))
            {
                return (string)date;
            }

            // Non-string values fall to the overload with no default, so a null date throws there.
            return DateToStr(date, null);
        }

        public static string DateToStr(object date, string defaultValue)
        {
            if (date == null && defaultValue != null)
            {
                return defaultValue;
            }

            // A null date with a null default also reaches this check and throws.
            if (!(date is DateTime))
            {
                throw new ArgumentOutOfRangeException("date");
            }

            return ((DateTime)date).ToString("yyyy-MM-dd");
        }

        public static IHashObject CombineHash(IHashObject d1, IHashObject d2)
        {
            var data = new HashObject();

            foreach (var kv in d1)
            {
                data[kv.Key] = d1[kv.Key];
            }

            // Keys present in both inputs end up with the value from d2.
            foreach (var kv in d2)
            {
                data[kv.Key] = d2[kv.Key];
            }

            return data;
        }

        public static string GetPath(IHashObject pdata)
        {
            // No separator is inserted, so sPath must end with one; "d:\\bk\\" and "acc" give
            // d:\bk\acc_ plus today's yyyyMMdd plus ".bak".
            return pdata.GetValue<string>("sPath", "c:\\") +
                    pdata.GetValue<string>("databaseName", "") + "_" +
                    DateTime.Today.ToString("yyyyMMdd") + ".bak";
        }

    }
}
