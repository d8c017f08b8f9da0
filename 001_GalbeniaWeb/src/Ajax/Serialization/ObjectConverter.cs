using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Galbenia.Web.Script;

namespace Galbenia.Web.Ajax.Serialization
{
    /// <summary>
    /// Converts values as they come from JSON or the database (dictionaries, object arrays,
    /// numbers, strings) to the types that methods and callers ask for.
    /// </summary>
    internal static class ObjectConverter
    {
        internal static object ConvertObjectToType(object value, Type type, JavaScriptSerializer serializer)
        {
            if (type == null || type == typeof(object))
            {
                return value;
            }
            if (value == null || value is DBNull)
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                type = underlying;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                string s = value as string;
                return s != null ? Enum.Parse(type, s, true) : Enum.ToObject(type, Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
            }
            if (type == typeof(string))
            {
                return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            IDictionary<string, object> dictionary = value as IDictionary<string, object>;
            if (dictionary != null)
            {
                return ConvertDictionary(dictionary, type, serializer);
            }
            if (type == typeof(DateTime) && value is string)
            {
                DateTime date;
                if (JavaScriptSerializer.TryParseDate((string)value, out date))
                {
                    return date;
                }
                return DateTime.Parse((string)value, CultureInfo.CurrentCulture);
            }
            if (type == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            if (type == typeof(TimeSpan))
            {
                return TimeSpan.Parse(value.ToString(), CultureInfo.InvariantCulture);
            }
            if (value is string && type == typeof(bool))
            {
                string s = ((string)value).Trim();
                if (s == "1") return true;
                if (s == "0" || s.Length == 0) return false;
            }
            if (value is string && ((string)value).Length == 0 && type.IsPrimitive | type == typeof(decimal))
            {
                return Activator.CreateInstance(type);
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
            {
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            IEnumerable items = value as IEnumerable;
            if (items != null && !(value is string))
            {
                return ConvertList(items, type, serializer);
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture,
                "Cannot convert object of type '{0}' to type '{1}'", value.GetType().FullName, type.FullName));
        }

        private static object ConvertDictionary(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            if (type.IsAssignableFrom(typeof(HashObject)))
            {
                return new HashObject(dictionary);
            }
            if (typeof(IDictionary).IsAssignableFrom(type) || type.IsInterface)
            {
                Type valueType = typeof(object);
                if (type.IsGenericType && type.GetGenericArguments().Length == 2)
                {
                    valueType = type.GetGenericArguments()[1];
                    if (type.IsInterface)
                    {
                        type = typeof(Dictionary<,>).MakeGenericType(typeof(string), valueType);
                    }
                }
                else if (type.IsInterface)
                {
                    type = typeof(Hashtable);
                }
                IDictionary result = (IDictionary)Activator.CreateInstance(type);
                foreach (KeyValuePair<string, object> pair in dictionary)
                {
                    result[pair.Key] = ConvertObjectToType(pair.Value, valueType, serializer);
                }
                return result;
            }
            // A plain object: public fields and writable properties are set by name.
            object target = Activator.CreateInstance(type, true);
            foreach (KeyValuePair<string, object> pair in dictionary)
            {
                MemberInfo[] members = type.GetMember(pair.Key, MemberTypes.Field | MemberTypes.Property,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                foreach (MemberInfo member in members)
                {
                    PropertyInfo property = member as PropertyInfo;
                    if (property != null)
                    {
                        if (property.CanWrite && property.GetIndexParameters().Length == 0)
                        {
                            property.SetValue(target, ConvertObjectToType(pair.Value, property.PropertyType, serializer), null);
                            break;
                        }
                        continue;
                    }
                    FieldInfo field = (FieldInfo)member;
                    if (!field.IsInitOnly)
                    {
                        field.SetValue(target, ConvertObjectToType(pair.Value, field.FieldType, serializer));
                        break;
                    }
                }
            }
            return target;
        }

        private static object ConvertList(IEnumerable items, Type type, JavaScriptSerializer serializer)
        {
            if (type.IsAssignableFrom(typeof(HashObjectList)))
            {
                HashObjectList list = new HashObjectList();
                foreach (object item in items)
                {
                    list.Add((IHashObject)ConvertObjectToType(item, typeof(IHashObject), serializer));
                }
                return list;
            }
            Type elementType = typeof(object);
            if (type.IsArray)
            {
                elementType = type.GetElementType();
            }
            else if (type.IsGenericType && type.GetGenericArguments().Length == 1)
            {
                elementType = type.GetGenericArguments()[0];
                if (type.IsInterface)
                {
                    type = typeof(List<>).MakeGenericType(elementType);
                }
            }
            else if (type.IsInterface)
            {
                type = typeof(ArrayList);
            }
            ArrayList converted = new ArrayList();
            foreach (object item in items)
            {
                converted.Add(ConvertObjectToType(item, elementType, serializer));
            }
            if (type.IsArray)
            {
                return converted.ToArray(elementType);
            }
            IList result = (IList)Activator.CreateInstance(type);
            foreach (object item in converted)
            {
                result.Add(item);
            }
            return result;
        }
    }
}
