using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Galbenia.Windows.Gaml
{
    /// <summary>
    /// Sets properties from their text form in views and configuration.
    /// </summary>
    public static class GamlUtils
    {
        /// <summary>
        /// Converts the text to the property's type with the type's converter: numbers and dates in
        /// the invariant culture, enums by name, brushes, thicknesses, ...
        /// </summary>
        public static object ConvertPropValue(string value, string propName, Type propType)
        {
            if (propType == typeof(string) || propType == typeof(object)) return value;
            try
            {
                return TypeDescriptor.GetConverter(propType).ConvertFromString(null, CultureInfo.InvariantCulture, value);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("属性“{0}”的值“{1}”不能转换为“{2}”", propName, value, propType.FullName), ex);
            }
        }

        public static void SetControlProp(object instance, PropertyInfo prop, string propName, object value)
        {
            if (!prop.CanWrite) throw new InvalidOperationException(string.Format("类“{0}”的属性“{1}”是只读的", instance.GetType().FullName, propName));
            prop.SetValue(instance, value, null);
        }
    }
}
