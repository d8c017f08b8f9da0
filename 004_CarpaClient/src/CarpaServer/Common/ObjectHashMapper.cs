/*
 * Copies values between the public fields of a subclass and an IHashObject by reflection, so a
 * plain field class can travel as a hash and be read back from one. The writing side (ToHash,
 * ToHashObj, FillHash) stores every public field under its name, lower-cased only when ToHashObj
 * is asked to. The reading side, FromHash through FromDic, looks each field up by its exact name
 * and then its lower-case name, skips absent, null and DBNull values, and picks a conversion:
 * ChangeType, DateTime to a yyyy-MM-dd string, enum, a reflected static TryParse, and ChangeType
 * as the last resort. The static FromDic<T> applies a shorter rule set to the properties of any
 * other object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Carpa.Collections;
using ZalmeZa.Common;

namespace CarpaServer.Common
{
    /// <summary>
    /// 对象Hash解析器，将对象属性赋值与Hash值，或Hash值解析到对象属性
    /// </summary>
    public class ObjectHashMapper
    {
        /// <summary>
        /// 将对象转换为Hash
        /// </summary>
        /// <returns></returns>
        public virtual IHashObject ToHash()
        {
            return ToHashObj();
        }

        public virtual HashObject ToHashObj()
        {
            return ToHashObj(false);
        }

        /// <summary>
        /// With ToLower true, a field PUserCode lands under "pusercode"; two fields whose names
        /// differ only in case then share one key, and the later one in GetFields order wins.
        /// </summary>
        public virtual HashObject ToHashObj(bool ToLower)
        {
            HashObject hash = new HashObject();
            Type type = this.GetType();
            FieldInfo[] fs = type.GetFields();

            foreach (FieldInfo info in fs)
            {
                string key = ToLower ? info.Name.ToLower() : info.Name;
                HashObjectHelper.EnsureKey(hash, key);
                hash[key] = info.GetValue(this);
            }
            return hash;
        }

        /// <summary>
        /// 将属性值赋值到Hash
        /// </summary>
        /// <param name="obj"></param>
        public void FillHash(ref IHashObject obj)
        {
            // Writes into the caller's hash instead of building a new one, so keys that match no
            // field stay as they were; obj is never reassigned, so this acts the same as the
            // overload without ref.
            Type type = this.GetType();
            FieldInfo[] fs = type.GetFields();

            foreach (FieldInfo info in fs)
            {
                HashObjectHelper.EnsureKey(obj, info.Name);
                obj[info.Name] = info.GetValue(this);
            }
        }

        /// <summary>
        /// 将属性值赋值到Hash
        /// </summary>
        /// <param name="obj"></param>
        public void FillHash(IHashObject obj)
        {
            Type type = this.GetType();
            FieldInfo[] fs = type.GetFields();

            foreach (FieldInfo info in fs)
            {
                HashObjectHelper.EnsureKey(obj, info.Name);
                obj[info.Name] = info.GetValue(this);
            }
        }

        /// <summary>
        /// A copy of obj with each key in lower case ("VchCode" gives "vchcode"), as the bill pages
        /// read the saved bill's reply.
        /// </summary>
        public IHashObject FromHashToLower(IHashObject obj)
        {
            IHashObject hash = new HashObject();
            foreach (KeyValuePair<string, object> entry in obj)
            {
                hash[entry.Key.ToLower()] = entry.Value;
            }
            return hash;
        }

        /// <summary>
        /// 从Hash赋值到属性
        /// </summary>
        /// <param name="obj">数据源</param>
        public virtual void FromHash(IHashObject obj)
        {
            // Delegates to FromDic, which takes any string-keyed dictionary, so a hash goes
            // through the same field rules.
            this.FromDic(obj);
        }
        public void FromDic(IDictionary<string, object> obj)
        {
            Type type = this.GetType();
            FieldInfo[] fs = type.GetFields();

            foreach (FieldInfo info in fs)
            {
                string keyLow = info.Name.ToLower();
                // A field absent under both spellings keeps its current value; for a field PTypeId
                // the keys tried are "PTypeId" and "ptypeid".
                if (!obj.ContainsKey(keyLow) && !obj.ContainsKey(info.Name))
                {
                    continue;
                }

                try
                {
                    object value = GetHashValue(obj, info);
                    // Null and DBNull are skipped rather than assigned, so a database null leaves
                    // the field's existing value in place.
                    if (value == null || value.GetType() == typeof(DBNull)) continue;

                    Type valueType = value.GetType();
                    Type fieldType = info.FieldType;
                    // baseType unwraps a nullable field, so an int? field is treated as int by the
                    // bool and enum checks below.
                    Type baseType = Nullable.GetUnderlyingType(fieldType) ?? fieldType;

                    // An integral value going into a bool or bool? field goes through ChangeType, so 0 gives false
                    // and any other number gives true.
                    if (valueType == fieldType ||
                        (value is Int32 || value is Int64 || value is Int16 || value is Byte) &&
                        baseType == typeof(bool))
                    {
                        // For a matching type the value passes through unchanged; for an Int64 1
                        // and a bool? field, baseType is bool, so ChangeType gives true, which is
                        // then stored into the bool? field.
                        info.SetValue(this, Convert.ChangeType(value, baseType, null));//与字段类型一致时
                    }
                    else if (valueType == typeof(DateTime) && fieldType == typeof(System.String))//与datetime要转string,使用yyyy-MM-dd格式
                        info.SetValue(this, Convert.ToDateTime(value).ToString("yyyy-MM-dd"));
                    else if (baseType.IsEnum)//枚举类型特殊处理
                    {
                        // Enum.ToObject takes an integral value, so 2 for an enum field gives the
                        // member whose value is 2; a string value such as a member name throws and
                        // is rewrapped below.
                        info.SetValue(this, Enum.ToObject(baseType, value));
                    }
                   
                    else
                    {
                        bool parseSuccess = false;
                        // Example: a string "12" for an int field fails every earlier test and
                        // int.TryParse turns it into 12; "abc" makes TryParse fail and the field
                        // keeps its current value.
                        object result = ConvertType(value, info, out parseSuccess);
                        if (parseSuccess)
                            info.SetValue(this, result);
                        else
                            info.SetValue(this, Convert.ChangeType(value, fieldType, null));
                    }

                }
                catch (Exception ex)
                {
                    // Any conversion failure is rethrown as a plain Exception whose message is the
                    // original message followed directly by the field name, so the failing field
                    // can be identified.
                    throw new Exception(ex.Message + info.Name);
                }
            }
        }

        /// <summary>
        /// 获取Hash中值，由于Hash大小写无关，所以务需要将大小写作为两个KEY判断
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fieldinfo"></param>
        /// <returns></returns>
        private object GetHashValue(IDictionary<string, object> obj, FieldInfo fieldinfo)
        {
            // The exact spelling is tried before the lower-case one, so when both "PTypeId" and
            // "ptypeid" are present the exact key wins.
            if (obj.ContainsKey(fieldinfo.Name))
                return obj[fieldinfo.Name];

            string keyLow = fieldinfo.Name.ToLower();

            if (obj.ContainsKey(keyLow))
                return obj[keyLow];

            return null;
        }

        /// <summary>
        /// 转换从hash获得的值到具体类型值
        /// </summary>
        /// <param name="val"></param>
        /// <param name="fieldinfo"></param>
        /// <returns></returns>
        private object ConvertType(object val, FieldInfo fieldinfo, out bool parseSuccess)
        {
            parseSuccess = true;
            Type convertType = fieldinfo.FieldType;

            if (convertType == null)
                throw new Exception("要转换的类型错误");

            if (val == null) {//如果值为null，下一步的ToString()会报错，所以要提前给予放行
                return null;
            }

            if (convertType.IsGenericType)//如果为泛型类型
            {
                // A generic field type is reduced to its first type argument, so int? is parsed as
                // int and the boxed result is then assigned to the int? field.
                convertType = convertType.GetGenericArguments()[0];
            }

            // A string field takes val.ToString() directly, since String has no TryParse to look
            // up.
            if (convertType.Name.ToLower() == "string")//不调用TryParse直接跳出
            {
                return val.ToString();
            }

            // Finds a public static TryParse(string, out T) on the target type; the by-ref second
            // parameter type is what makes the lookup match the out overload.
            System.Reflection.MethodInfo tryParseInfo = convertType.GetMethod("TryParse",
                        System.Reflection.BindingFlags.Static |
                        System.Reflection.BindingFlags.Public,
                        System.Type.DefaultBinder,
                        new Type[] { typeof(string), convertType.MakeByRefType() },
                        new System.Reflection.ParameterModifier[] {
                        new System.Reflection.ParameterModifier(2) });

            if (tryParseInfo == null)
            {
                parseSuccess = false;
                return null;
            }

            // The second slot starts as the type's default instance and receives the parsed value;
            // the first holds the value as text, with a bool turned into "1" or "0" by
            // ConvertChangeValue.
            object[] parameters = new object[] { ConvertChangeValue(val, fieldinfo), Activator.CreateInstance(convertType) };

            /*
             * 注意此处中parameters[1]泛型赋值为引用传递，所以当反射调用TryParse成功后，
             * 将parameters[1]赋值给convert对象即可，
             * 如果出错，一律使用原有对象值，不改变convert值
             * 在反射获得的方法调用时一定要调用ref修改，返回的result只是表明成功或失败，
             * 否则无法得到要获取的数据
             */
            bool flag = (bool)tryParseInfo.Invoke(null, parameters);

            if (flag)
            {
                return parameters[1];
            }

            // On a failed parse the field's current value is returned, so the caller's SetValue
            // leaves the field unchanged.
            return fieldinfo.GetValue(this);
        }

        /// <summary>
        /// 转换make方式传来的值，在转换成方法后Invoke报错,将bool型值true,false做转化
        /// </summary>
        /// <param name="val"></param>
        /// <param name="fieldinfo"></param>
        private string ConvertChangeValue(object val, FieldInfo fieldinfo)
        {
           // A bool going into a non-bool field becomes "1" or "0": true for an int field gives
           // "1", which int.TryParse turns into 1, where int.TryParse("True") would fail.
           if (val is bool && (Nullable.GetUnderlyingType(fieldinfo.FieldType) ?? fieldinfo.FieldType) != typeof(bool))
           {
               return val.ToString().ToLower() == "true" ? "1" : "0";
           }
           return val.ToString();
        }

        public static void FromDic<T>(IDictionary<string, object> obj, T convertClass)
        {
            // Works on the public properties of convertClass's runtime type, not its fields, and
            // needs no ObjectHashMapper subclass.
            Type type = convertClass.GetType();
            var fs = type.GetProperties();

            foreach (var info in fs)
            {
                string keyLow = info.Name.ToLower();
                if (!obj.ContainsKey(keyLow) && !obj.ContainsKey(info.Name))
                {
                    continue;
                }

                try
                {
                    object value = null;

                    if (obj.ContainsKey(keyLow))
                    {
                        value = obj[keyLow];
                    }

                    // Read after the lower-case key, so when both spellings exist the exact-name
                    // value overwrites it and wins.
                    if (obj.ContainsKey(info.Name))
                    {
                        value = obj[info.Name];
                    }

                    if (value == null || value.GetType() == typeof(DBNull)) continue;

                    // Any case not matched below goes through ChangeType to the nullable's
                    // underlying type, so an Int64 5 for an int? property becomes 5.
                    Type fieldType = info.PropertyType;

                    if (value.GetType() == typeof(DateTime) && fieldType == typeof(System.String))//与datetime要转string,使用yyyy-MM-dd格式
                        info.SetValue(convertClass, Convert.ToDateTime(value).ToString("yyyy-MM-dd"), null);

                    else if (value.GetType() == typeof(Int32) && fieldType == typeof(decimal?))
                    {
                        // An Int32 such as 5 for a decimal? property is stored as 5m through
                        // Convert.ToDecimal.
                        info.SetValue(convertClass, Convert.ToDecimal(value), null);
                    }

                    else if (value.GetType() == typeof(Int32) && fieldType == typeof(Nullable<decimal>))
                    {
                        info.SetValue(convertClass, Convert.ToDecimal(value), null);
                    }

                    else if (value.GetType() == typeof(Decimal) && fieldType == typeof(decimal?))
                    {
                        info.SetValue(convertClass, Convert.ToDecimal(value), null);
                    }

                    else
                        info.SetValue(convertClass, Convert.ChangeType(value, Nullable.GetUnderlyingType(fieldType) ?? fieldType, null), null);

                }

                catch (Exception ex)
                {
                    // Same rethrow rule as the instance FromDic: the original message followed
                    // directly by the property name.
                    throw new Exception(ex.Message + info.Name);
                }
            }
        }
    }
}
