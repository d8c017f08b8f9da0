using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Galbenia.Web.Ajax.Serialization;
using Galbenia.Web.Script;
using Newtonsoft.Json;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// The framework's JSON serializer: what page services return and what the client posts.
    /// Objects read back as HashObject, arrays as object[], whole numbers as int or long, other
    /// numbers as decimal; a date travels as "\/Date(milliseconds since 1970 UTC)\/".
    /// </summary>
    public class JavaScriptSerializer
    {
        public enum SerializationFormat
        {
            Json,
            [Obsolete]
            SimpleJson,
            Default = Json,
        }

        private const int MaxDepth = 100;
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly Regex DateRegex = new Regex(@"^/Date\((-?\d+)(?:[+-]\d{4})?\)/$", RegexOptions.Compiled);

        public static JavaScriptSerializer CreateInstance()
        {
            return new JavaScriptSerializer();
        }

        public static string SerializeInternal(object obj)
        {
            return CreateInstance().Serialize(obj);
        }

        public string Serialize(object obj)
        {
            return Serialize(obj, SerializationFormat.Json);
        }

        /// <summary>
        /// SimpleJson writes dates as "yyyy-MM-dd HH:mm:ss" text, for clients that read plain JSON.
        /// </summary>
        public string Serialize(object obj, SerializationFormat format)
        {
            StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
            using (JsonTextWriter writer = new JsonTextWriter(sw))
            {
#pragma warning disable 612
                WriteValue(writer, obj, format == SerializationFormat.SimpleJson, 0);
#pragma warning restore 612
            }
            return sw.ToString();
        }

        /// <summary>
        /// Appends the JSON of obj to output.
        /// </summary>
        public void Serialize(object obj, System.Text.StringBuilder output)
        {
            output.Append(Serialize(obj));
        }

        public T Deserialize<T>(string input)
        {
            return (T)ConvertToType(DeserializeObject(input), typeof(T));
        }

        public object DeserializeObject(string input)
        {
            if (input == null) throw new ArgumentNullException("input");
            using (JsonTextReader reader = new JsonTextReader(new StringReader(input)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Decimal;
                if (!reader.Read())
                {
                    return null;
                }
                object result = ReadValue(reader);
                if (reader.Read())
                {
                    throw new ArgumentException("Invalid JSON primitive: " + reader.Value);
                }
                return result;
            }
        }

        public object ConvertToType(object obj, Type targetType)
        {
            return ObjectConverter.ConvertObjectToType(obj, targetType, this);
        }

        public T ConvertToType<T>(object obj)
        {
            return (T)ConvertToType(obj, typeof(T));
        }

        internal static bool TryParseDate(string s, out DateTime date)
        {
            Match m = DateRegex.Match(s);
            if (m.Success)
            {
                date = Epoch.AddMilliseconds(Int64.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToLocalTime();
                return true;
            }
            date = DateTime.MinValue;
            return false;
        }

        private static object ReadValue(JsonTextReader reader)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    HashObject obj = new HashObject();
                    while (reader.Read() && reader.TokenType != JsonToken.EndObject)
                    {
                        string name = (string)reader.Value;
                        reader.Read();
                        obj[name] = ReadValue(reader);
                    }
                    return obj;
                case JsonToken.StartArray:
                    List<object> items = new List<object>();
                    while (reader.Read() && reader.TokenType != JsonToken.EndArray)
                    {
                        items.Add(ReadValue(reader));
                    }
                    return items.ToArray();
                case JsonToken.Integer:
                    if (reader.Value is long && (long)reader.Value >= Int32.MinValue && (long)reader.Value <= Int32.MaxValue)
                    {
                        return (int)(long)reader.Value;
                    }
                    return reader.Value is long ? reader.Value : Decimal.Parse(reader.Value.ToString(), CultureInfo.InvariantCulture);
                case JsonToken.String:
                    DateTime date;
                    return TryParseDate((string)reader.Value, out date) ? (object)date : reader.Value;
                case JsonToken.Float:
                case JsonToken.Boolean:
                case JsonToken.Null:
                case JsonToken.Undefined:
                    return reader.Value;
                default:
                    throw new ArgumentException("Invalid JSON primitive: " + reader.TokenType);
            }
        }

        private static void WriteValue(JsonTextWriter writer, object value, bool simple, int depth)
        {
            if (depth > MaxDepth)
            {
                throw new InvalidOperationException("A circular reference was detected while serializing an object.");
            }
            if (value == null || value is DBNull)
            {
                writer.WriteNull();
                return;
            }
            RawText raw = value as RawText;
            if (raw != null)
            {
                writer.WriteRawValue(raw.Text);
                return;
            }
            if (value is string || value is char || value is Guid)
            {
                writer.WriteValue(value.ToString());
                return;
            }
            if (value is bool)
            {
                writer.WriteValue((bool)value);
                return;
            }
            if (value is Enum)
            {
                writer.WriteRawValue(Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture).ToString());
                return;
            }
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                if (simple)
                {
                    writer.WriteValue(date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                }
                else
                {
                    long ms = (long)(date.ToUniversalTime() - Epoch).TotalMilliseconds;
                    writer.WriteRawValue("\"\\/Date(" + ms.ToString(CultureInfo.InvariantCulture) + ")\\/\"");
                }
                return;
            }
            if (value is double || value is float)
            {
                double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (Double.IsNaN(d) || Double.IsInfinity(d)) writer.WriteNull();
                else writer.WriteRawValue(d.ToString("R", CultureInfo.InvariantCulture));
                return;
            }
            if (value.GetType().IsPrimitive || value is decimal)
            {
                writer.WriteRawValue(Convert.ToString(value, CultureInfo.InvariantCulture));
                return;
            }
            IDictionary<string, object> dictionary = value as IDictionary<string, object>;
            if (dictionary != null)
            {
                writer.WriteStartObject();
                foreach (KeyValuePair<string, object> pair in dictionary)
                {
                    writer.WritePropertyName(pair.Key);
                    WriteValue(writer, pair.Value, simple, depth + 1);
                }
                writer.WriteEndObject();
                return;
            }
            IDictionary map = value as IDictionary;
            if (map != null)
            {
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in map)
                {
                    writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                    WriteValue(writer, entry.Value, simple, depth + 1);
                }
                writer.WriteEndObject();
                return;
            }
            DataTable table = value as DataTable;
            if (table != null)
            {
                writer.WriteStartArray();
                foreach (DataRow row in table.Rows)
                {
                    WriteValue(writer, row, simple, depth + 1);
                }
                writer.WriteEndArray();
                return;
            }
            DataRow dataRow = value as DataRow;
            if (dataRow != null)
            {
                writer.WriteStartObject();
                foreach (DataColumn column in dataRow.Table.Columns)
                {
                    writer.WritePropertyName(column.ColumnName);
                    WriteValue(writer, dataRow[column], simple, depth + 1);
                }
                writer.WriteEndObject();
                return;
            }
            IEnumerable items = value as IEnumerable;
            if (items != null)
            {
                writer.WriteStartArray();
                foreach (object item in items)
                {
                    WriteValue(writer, item, simple, depth + 1);
                }
                writer.WriteEndArray();
                return;
            }
            // A plain object: its public fields and readable properties.
            writer.WriteStartObject();
            Type type = value.GetType();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                writer.WritePropertyName(field.Name);
                WriteValue(writer, field.GetValue(value), simple, depth + 1);
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    writer.WritePropertyName(property.Name);
                    WriteValue(writer, property.GetValue(value, null), simple, depth + 1);
                }
            }
            writer.WriteEndObject();
        }
    }

    /// <summary>
    /// Script text that the serializer writes as it is, not as a string (a function, a type
    /// name).
    /// </summary>
    public sealed class RawText
    {
        private readonly string text;

        public RawText(string text)
        {
            this.text = text;
        }

        public string Text { get { return text; } }

        public override string ToString()
        {
            return text;
        }
    }
}
