using System.Collections;
using System.Diagnostics;
using System.Text;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// Writes values to the debug trace of the client.
    /// </summary>
    public static class DebugUtils
    {
        public static void Log(object value)
        {
            Debug.WriteLine(value);
        }

        /// <summary>
        /// Writes a value with its contents: each entry of a dictionary, each item of a list.
        /// </summary>
        public static void TraceDump(object value)
        {
            Debug.WriteLine(Dump(value));
        }

        static string Dump(object value)
        {
            if (value == null) return "(null)";
            if (value is string) return (string)value;
            var text = new StringBuilder();
            var dictionary = value as IDictionary;
            if (dictionary != null)
            {
                text.Append('{');
                foreach (DictionaryEntry entry in dictionary) text.Append(entry.Key).Append('=').Append(Dump(entry.Value)).Append(", ");
                return text.Append('}').ToString();
            }
            var dictionaryOfStrings = value as System.Collections.Generic.IDictionary<string, object>;
            if (dictionaryOfStrings != null)
            {
                text.Append('{');
                foreach (var entry in dictionaryOfStrings) text.Append(entry.Key).Append('=').Append(Dump(entry.Value)).Append(", ");
                return text.Append('}').ToString();
            }
            var list = value as IEnumerable;
            if (list != null)
            {
                text.Append('[');
                foreach (object item in list) text.Append(Dump(item)).Append(", ");
                return text.Append(']').ToString();
            }
            return value.ToString();
        }
    }
}
