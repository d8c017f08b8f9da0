using System;
using System.Reflection;

namespace Galbenia.Common
{
    /// <summary>
    /// A property or field of an object, found by name, with its value.
    /// </summary>
    public sealed class PropInfo
    {
        private readonly MemberInfo member;
        private readonly object target;

        internal PropInfo(MemberInfo member, object target)
        {
            this.member = member;
            this.target = target;
        }

        public string Name { get { return member.Name; } }

        public object Value
        {
            get
            {
                PropertyInfo property = member as PropertyInfo;
                return property != null ? property.GetValue(target, null) : ((FieldInfo)member).GetValue(target);
            }
        }
    }

    public static class ReflectionUtils
    {
        private const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

        /// <summary>
        /// The public property or field of the name (case ignored), or null.
        /// </summary>
        public static PropInfo FindProp(object target, string name)
        {
            if (target == null || String.IsNullOrEmpty(name)) return null;
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, Flags);
            if (property != null && property.CanRead && property.GetIndexParameters().Length == 0) return new PropInfo(property, target);
            FieldInfo field = type.GetField(name, Flags);
            return field != null ? new PropInfo(field, target) : null;
        }

        /// <summary>
        /// Sets the public property or field of the name, converting the value to its type.
        /// </summary>
        public static void SetPropValue(object target, string name, object value)
        {
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, Flags);
            if (property != null && property.CanWrite)
            {
                property.SetValue(target, Galbenia.Web.Ajax.Serialization.ObjectConverter.ConvertObjectToType(value, property.PropertyType, null), null);
                return;
            }
            FieldInfo field = type.GetField(name, Flags);
            if (field == null) throw new ArgumentException(type.FullName + " 没有属性 " + name);
            field.SetValue(target, Galbenia.Web.Ajax.Serialization.ObjectConverter.ConvertObjectToType(value, field.FieldType, null));
        }

        public static bool IsPrimitiveType(Type type)
        {
            Type underlying;
            return IsPrimitiveType(type, out underlying);
        }

        /// <summary>
        /// Primitives, string, decimal, DateTime, Guid and TimeSpan (also as nullable; underlying
        /// is the type without Nullable).
        /// </summary>
        public static bool IsPrimitiveType(Type type, out Type underlyingType)
        {
            underlyingType = Nullable.GetUnderlyingType(type) ?? type;
            return underlyingType.IsPrimitive || underlyingType == typeof(string) || underlyingType == typeof(decimal)
                || underlyingType == typeof(DateTime) || underlyingType == typeof(Guid) || underlyingType == typeof(TimeSpan);
        }
    }
}
