// Stands in for the Silverlight runtime's System.Json (System.Json.dll of Silverlight), which WPF
// lacks and no registry serves: a JSON text read into objects, arrays and primitives, each written
// back as JSON by ToString. Newtonsoft.Json reads and writes the text.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Json
{
    /// <summary>A JSON value: an object, an array or a primitive (a JSON null is a null reference).</summary>
    public abstract class JsonValue
    {
        /// <summary>The member named key of an object; other values have no members.</summary>
        public virtual JsonValue this[string key]
        {
            get { throw new InvalidOperationException("Only a JSON object has named members."); }
        }

        /// <summary>Whether an object has a member named key; other values have no members.</summary>
        public virtual bool ContainsKey(string key)
        {
            throw new InvalidOperationException("Only a JSON object has named members.");
        }

        /// <summary>Reads a JSON text; strings stay strings (dates are not read out of them).</summary>
        public static JsonValue Parse(string jsonString)
        {
            if (jsonString == null) throw new ArgumentNullException("jsonString");
            using (JsonTextReader reader = new JsonTextReader(new StringReader(jsonString)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Decimal;
                JToken token = JToken.ReadFrom(reader);
                if (reader.Read()) throw new FormatException("Text after the JSON value.");
                return From(token);
            }
        }

        /// <summary>The value as JSON text (a string primitive comes with its quotes).</summary>
        public override string ToString()
        {
            return ToToken().ToString(Formatting.None);
        }

        internal abstract JToken ToToken();

        internal static JToken ToToken(JsonValue value)
        {
            return value == null ? JValue.CreateNull() : value.ToToken();
        }

        static JsonValue From(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    JsonObject obj = new JsonObject();
                    foreach (JProperty property in ((JObject)token).Properties())
                        obj.members[property.Name] = From(property.Value);
                    return obj;
                case JTokenType.Array:
                    JsonArray array = new JsonArray();
                    foreach (JToken item in (JArray)token) array.items.Add(From(item));
                    return array;
                case JTokenType.Null:
                    return null;
                default:
                    return new JsonPrimitive((JValue)token);
            }
        }
    }

    /// <summary>A JSON object: its members by name.</summary>
    public class JsonObject : JsonValue
    {
        internal readonly Dictionary<string, JsonValue> members = new Dictionary<string, JsonValue>();

        /// <summary>The member named key; a missing key throws KeyNotFoundException.</summary>
        public override JsonValue this[string key]
        {
            get { return members[key]; }
        }

        public override bool ContainsKey(string key)
        {
            return members.ContainsKey(key);
        }

        internal override JToken ToToken()
        {
            JObject obj = new JObject();
            foreach (KeyValuePair<string, JsonValue> member in members) obj.Add(member.Key, ToToken(member.Value));
            return obj;
        }
    }

    /// <summary>A JSON array.</summary>
    public class JsonArray : JsonValue
    {
        internal readonly List<JsonValue> items = new List<JsonValue>();

        internal override JToken ToToken()
        {
            JArray array = new JArray();
            foreach (JsonValue item in items) array.Add(ToToken(item));
            return array;
        }
    }

    /// <summary>A JSON string, number or boolean.</summary>
    public class JsonPrimitive : JsonValue
    {
        readonly JValue value;

        internal JsonPrimitive(JValue value)
        {
            this.value = value;
        }

        internal override JToken ToToken()
        {
            return value;
        }
    }
}
