using System;
using System.Collections.Generic;
using System.Text;

namespace Galbenia.Common
{
    public static class StringUtils
    {
        public static bool EqualsIgnoreCase(string a, string b)
        {
            return String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A hash of the text that stays the same across processes and runtimes (unlike
        /// String.GetHashCode): FNV-1a over the UTF-16 units, as 8 hex digits.
        /// </summary>
        public static string GetHashCode(string text)
        {
            uint hash = 2166136261;
            foreach (char c in text ?? String.Empty)
            {
                hash = (hash ^ c) * 16777619;
            }
            return hash.ToString("x8");
        }

        /// <summary>
        /// Cuts text into pieces of at most maxBytes bytes (UTF-8), never inside a character.
        /// </summary>
        public static string[] SplitByByte(string text, int maxBytes)
        {
            List<string> pieces = new List<string>();
            if (String.IsNullOrEmpty(text)) return new[] { text ?? String.Empty };
            int start = 0, bytes = 0;
            for (int i = 0; i < text.Length; i++)
            {
                int size = Encoding.UTF8.GetByteCount(text.Substring(i, Char.IsHighSurrogate(text[i]) && i + 1 < text.Length ? 2 : 1));
                if (bytes + size > maxBytes && i > start)
                {
                    pieces.Add(text.Substring(start, i - start));
                    start = i;
                    bytes = 0;
                }
                bytes += size;
                if (Char.IsHighSurrogate(text[i]) && i + 1 < text.Length) i++;
            }
            pieces.Add(text.Substring(start));
            return pieces.ToArray();
        }

        /// <summary>
        /// The GB2312 code of the first level-1 character of each initial, A to Z (level-1
        /// characters are ordered by pinyin; no character starts with I, U or V).
        /// </summary>
        private static readonly int[] PinyinAreaStarts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614,
            48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481 };
        private const string PinyinInitials = "ABCDEFGHJKLMNOPQRSTWXYZ";
        private const int PinyinAreaEnd = 55289;

        /// <summary>
        /// The pinyin initials of text, upper case: "中国" gives "ZG". Latin letters and digits are
        /// kept (letters upper case); other characters, and Chinese characters outside GB2312's
        /// level 1, are left out.
        /// </summary>
        public static string GetPinyinCode(string text)
        {
            if (String.IsNullOrEmpty(text)) return String.Empty;
            StringBuilder code = new StringBuilder();
            Encoding gb2312 = Encoding.GetEncoding(936);
            foreach (char c in text)
            {
                if (c < 128)
                {
                    if (Char.IsLetterOrDigit(c)) code.Append(Char.ToUpperInvariant(c));
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                if (bytes.Length != 2) continue;
                int area = bytes[0] * 256 + bytes[1];
                if (area < PinyinAreaStarts[0] || area > PinyinAreaEnd) continue;
                int i = PinyinAreaStarts.Length - 1;
                while (area < PinyinAreaStarts[i]) i--;
                code.Append(PinyinInitials[i]);
            }
            return code.ToString();
        }

        /// <summary>
        /// The bytes a text takes in the database's encoding: one for an ASCII character, two for
        /// any other (as the client's edits count them).
        /// </summary>
        public static int GetByteLength(string text)
        {
            int length = 0;
            foreach (char c in text ?? String.Empty) length += c < 128 ? 1 : 2;
            return length;
        }

        /// <summary>
        /// The first length bytes of text, counted as GetByteLength counts them; a character that
        /// would not fit whole is left out.
        /// </summary>
        public static string SubstringByByte(this string text, int length)
        {
            return SubstringByByte(text, 0, length);
        }

        /// <summary>
        /// length bytes of text from byte start on, counted as GetByteLength counts them; only
        /// characters that fit whole in that span are taken.
        /// </summary>
        public static string SubstringByByte(string text, int start, int length)
        {
            StringBuilder part = new StringBuilder();
            int position = 0;
            foreach (char c in text ?? String.Empty)
            {
                int size = c < 128 ? 1 : 2;
                if (position >= start && position + size <= start + length) part.Append(c);
                position += size;
                if (position >= start + length) break;
            }
            return part.ToString();
        }

        /// <summary>
        /// The form in which the client sends a value that travels in a URL (the name of an
        /// uploaded file): the UTF-8 bytes of text, each XOR the byte of key at its place (key
        /// repeated), as hex digits. SimpleDecrypt with the same key gives text back.
        /// </summary>
        public static string SimpleEncrypt(string text, string key)
        {
            byte[] bytes = XorKey(Encoding.UTF8.GetBytes(text ?? String.Empty), key);
            StringBuilder hex = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes) hex.Append(b.ToString("x2"));
            return hex.ToString();
        }

        /// <summary>
        /// The text that SimpleEncrypt turned into value with the same key; a value that is no
        /// such hex text is refused (FormatException).
        /// </summary>
        public static string SimpleDecrypt(string value, string key)
        {
            value = value ?? String.Empty;
            if (value.Length % 2 != 0) throw new FormatException("无法解密：长度不对");
            byte[] bytes = new byte[value.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(value.Substring(i * 2, 2), 16);
            }
            return Encoding.UTF8.GetString(XorKey(bytes, key));
        }

        static byte[] XorKey(byte[] bytes, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(String.IsNullOrEmpty(key) ? " " : key);
            for (int i = 0; i < bytes.Length; i++) bytes[i] ^= keyBytes[i % keyBytes.Length];
            return bytes;
        }
    }

    public static class DateUtils
    {
        public static string DateTimeToStr(DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A date value as text; other values as they are, null as empty.
        /// </summary>
        public static string DateTimeToStr(object value)
        {
            if (value is DateTime) return DateTimeToStr((DateTime)value);
            return value == null ? String.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string TimeToStr(DateTime value)
        {
            return value.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date of a value (a DateTime, or text holding a date) as "yyyy-MM-dd"; null for no
        /// value. Text that holds no date is returned as it is.
        /// </summary>
        public static string DateToStr(object value)
        {
            if (value == null) return null;
            DateTime? date = value is DateTime ? (DateTime)value : StrToDate(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            return date.HasValue ? date.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date as "yyyy-MM-dd".
        /// </summary>
        public static string DateToStr(this DateTime value)
        {
            return value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether the value is a date, or text holding one.
        /// </summary>
        public static bool CheckIsDate(this object value)
        {
            return value is DateTime || (value != null && StrToDate(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)).HasValue);
        }

        /// <summary>
        /// The date that the text holds; null when it holds none.
        /// </summary>
        public static DateTime? StrToDate(string value)
        {
            DateTime date;
            if (DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date)) return date;
            return null;
        }

        /// <summary>
        /// The days from the date of one value to the date of the other (negative when to is
        /// earlier).
        /// </summary>
        public static int GetDaysBetween(DateTime from, DateTime to)
        {
            return (to.Date - from.Date).Days;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The application's folder, with a trailing separator.
        /// </summary>
        public static string AppBasePath
        {
            get
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                return path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? path : path + System.IO.Path.DirectorySeparatorChar;
            }
        }
    }
}
