/*
 * Sets object properties by reflection from loosely typed values, such as configuration strings,
 * by converting each value to the property's type first. Conversion tries a TypeConverter named by
 * a TypeConverterAttribute on the target type, then numeric-to-enum conversion, then
 * Convert.ChangeType. Converters are looked up per target type through a synchronized cache shared
 * by all callers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace Galbenia.Web.Framework.Common {
	internal static class PropUtils {
		/// <summary>
		/// 设置对象属性值。
		/// </summary>
		/// <param name="control">组件</param>
		/// <param name="propertyInfo">属性信息</param>
		/// <param name="propName">属性名称</param>
		/// <param name="value">属性值</param>
		internal static void SetControlProp(object control, PropertyInfo propertyInfo, string propName, object value) {
            try {
                // If conversion throws, value still holds the caller's input, so the error message
                // below shows the original rather than the converted value.
                value = ConvertPropValue(value, propName, propertyInfo.PropertyType);
                
                propertyInfo.SetValue(control, value, null);
            }
            catch (Exception ex) {
                // Reflection wraps setter exceptions in TargetInvocationException; the inner
                // exception is used so the message reports the setter's own error.
                if (ex is TargetInvocationException) {
                    ex = ex.InnerException;
                }
                throw new InvalidOperationException(string.Format("设置 {0}.{1}=“{2}”出错，{3}", 
                                                                  control.GetType().Name, 
                                                                  propertyInfo.Name, value, ex.Message), 
                                                                  ex);
            }
		}

		private static object ConvertPropValue(object value, string propName, Type type) {
			// Strings for enum properties use Enum.Parse with case-sensitive matching, so "red"
			// fails where the member is named Red.
			if (value is string && type != typeof(string)) {
				if (type.IsSubclassOf(typeof(Enum))) {
					value = Enum.Parse(type, (string)value, false);
				} else {
					value = ChangeType(value, type); 
				}
			} else if (type == typeof(string)) {
				if (value != null && !(value is string)) {
					value = value.ToString();
				}
			} else if (value != null && !type.IsAssignableFrom(value.GetType())) {
				value = ChangeType(value, type);
			}
			return value;
		}

		static readonly Hashtable typeConverterCache = Hashtable.Synchronized(new Hashtable());
		static object ChangeType(object value, Type propertyType) {
			TypeConverter typeConverter = GetTypeConverterForType(propertyType);
			if (typeConverter != null) {
				return typeConverter.ConvertFrom(value);
			} else if (value != null && propertyType.IsEnum && !value.GetType().IsEnum) {
				return Enum.ToObject(propertyType, value);
			} else {
				// For a Nullable such as int?, conversion targets the underlying int, since
				// Convert.ChangeType does not handle Nullable types.
				if (propertyType.IsValueType && propertyType.IsGenericType) {
					propertyType = Nullable.GetUnderlyingType(propertyType);
				}
				return Convert.ChangeType(value, propertyType, null);
			}
		}
		private static TypeConverter GetTypeConverterForType(Type propertyType) {
			TypeConverter typeConverter = (TypeConverter)typeConverterCache[propertyType];
			if (typeConverter == null) {
				// Double-checked lookup: the first read is done without the lock, then repeated
				// inside it so only one thread builds and stores a converter.
				lock (typeConverterCache) {
					typeConverter = (TypeConverter)typeConverterCache[propertyType];
					if (typeConverter == null) {
						// Attributes are searched including inherited ones, and only the first
						// TypeConverterAttribute found is used.
						object[] attributes = propertyType.GetCustomAttributes(typeof(TypeConverterAttribute), true);
                        if (attributes == null || attributes.Length <= 0) {
                            typeConverter = null;
                        }
                        else {
                            typeConverter = GetTypeConverterByName(((TypeConverterAttribute)attributes[0]).ConverterTypeName);
                        }
						typeConverterCache[propertyType] = typeConverter;
					}
				}
			}
			return typeConverter;
		}
		private static TypeConverter GetTypeConverterByName(string converterTypeName) {
			// The converter is found by its assembly-qualified type name and built with its
			// parameterless constructor; an instance that is not a TypeConverter yields null.
			return Activator.CreateInstance(Type.GetType(converterTypeName)) as TypeConverter;
		}
	}
}
