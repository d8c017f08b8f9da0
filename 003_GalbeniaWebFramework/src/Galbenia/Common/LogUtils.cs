/*
 * Turns any value into a one-line log string. Null and DBNull become null, the six listed numeric
 * types their plain ToString text, and dates a quoted yyyy-MM-dd HH:mm:ss form. Enums give their
 * decimal value followed by the type and member name, and strings and all other objects give
 * quoted ToString text.
 */
namespace Galbenia.Common {
    using System;

    public static class LogUtils {
        /// <summary>
        /// 格式化一个对象的内容用于日志输出
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FormatObject(object value) {
            if (value == null || value == DBNull.Value) {
                return "null";
            }

            Type type = value.GetType();

            // Only these exact types print unquoted, so a Byte, Single or UInt32 takes the final
            // branch and is quoted: a byte 5 gives "5" with quotes.
            if (type == typeof(UInt64)
                || type == typeof(Int64)
                || type == typeof(Decimal)
                || type == typeof(Double)

                || type == typeof(Int32)
                || type == typeof(Int16)
                ) {
                return value.ToString();
            } else if (type == typeof(DateTime)) {
                return GetQuotedStr(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
            } else if (type == typeof(String)) {
                return GetQuotedStr((String)value);
            } else if (type.IsSubclassOf(typeof(Enum))) {
                // The numeric value is written in decimal for any underlying type; for example a value of 2 named B in
                // Color gives "2 (Color.B)".
                return string.Format("{0} ({1}.{2})", ((Enum)value).ToString("D"), type.Name, value.ToString());
            } else {
                return GetQuotedStr(value.ToString());
            }
        }

        private static string GetQuotedStr(string str) {
            string result = "\"";
            // A null string still yields a pair of quotes, "".
            if (str != null) {
                // Only double quotes are escaped and backslashes pass through unchanged, so the
                // text a"b becomes "a\"b".
                result += str.Replace("\"", "\\\"");
            }
            result += "\"";
            return result;
        }
    }
}
