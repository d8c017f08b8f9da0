/*
 * Copies values from IHashObject key/value rows into BaseModel subclasses by reflection over
 * public fields, matching each field name to a key. The single-row overload converts each found
 * value to the field type and validates it. The list overload runs the single-row overload on
 * every element and collects the results. Missing or empty values throw ArgumentNullException
 * unless the field is a string that already holds a default, or a generic IList field that is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using Galbenia.Web.Script;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.Vch.NewVch.Utils
{
    /// <summary>
    /// 反射帮助类
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>
        /// IHashObject到Model（普通属性）
        /// </summary>
        /// <typeparam name="S">IHashObject</typeparam>
        /// <typeparam name="D">Model</typeparam>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        public static void FieldInfoFromIHashObject<S, D>(S src, out  D dest)
            where S : IHashObject
            where D : BaseModel, new()
        {
            // Creating dest with new() runs the field initializers, and those initial values later
            // decide whether a missing or empty string field is allowed.
            dest = new D();
            Type typeD = typeof(D);

            // GetFields() with no arguments returns only public fields, so properties and private
            // fields are never filled.
            FieldInfo[] fs = typeD.GetFields();
            foreach (FieldInfo f in fs)
            {
                try
                {
                    //Src有Dest的这个属性
                    object outValue;
                    // A field is looked up by its exact name, and the value is converted only when
                    // that key is present.
                    if (src.TryGetValue(f.Name, out outValue))
                    {
                        //基本类型
                        Type destInfo = f.FieldType;
                        //可空 
                        if (f.FieldType.IsValueType && f.FieldType.IsGenericType)
                            destInfo = destInfo.GetGenericArguments()[0];

                        // For bool and bool? fields, a value that is not already bool must read
                        // "0" or "1": "0" becomes false and "1" becomes true, while anything else,
                        // such as "yes", throws ArgumentException.
                        if (destInfo.Equals(typeof(bool)))
                        {
                            if (!outValue.GetType().Equals(typeof(bool)))
                            {
                                if (outValue == null || (outValue.ToString() != "0" && outValue.ToString() != "1"))
                                    throw new ArgumentException(ErrorMsgUtil.GetSingleton().GetErrorMsgByKey(ErrorMsgUtil.ErrorMsgKey.ArgumentConvertErorrSystemBoolean), f.Name);

                                if (outValue.ToString() == "0")
                                    outValue = false;
                                else
                                    outValue = true;
                            }
                        }

                        // A value is assigned when it is non-null and not an empty string,
                        // converted to the field type or to the underlying type of a nullable
                        // value field. For example, the string "12" put into an int? field becomes
                        // 12.
                        if (outValue != null && ((!outValue.GetType().Equals(typeof(string))) || (!string.IsNullOrEmpty(outValue as string))))
                        {
                            f.SetValue(dest, Convert.ChangeType(outValue, destInfo));
                            continue;
                        }
                        else
                        {
                            // For a null or empty value, only a string field that already has a
                            // non-null initial value is left unchanged; every other field type
                            // throws ArgumentNullException.
                            bool ifThrowException = true;
                            if (f.FieldType.Equals(typeof(string)))   //字符串类型
                            {
                                if (f.GetValue(dest) == null) //未被赋值
                                { ifThrowException = true; }
                                else //属性已有默认值
                                { ifThrowException = false; }
                            }

                            if (ifThrowException)
                                throw new ArgumentNullException(f.Name, ErrorMsgUtil.GetSingleton().GetErrorMsgByKey(ErrorMsgUtil.ErrorMsgKey.NoValueForParamter));
                        }
                    }
                    else
                    {
                        //字符串类型 
                        bool ifCheckValue = f.FieldType.Equals(typeof(string))   //字符串类型
                            && (f.GetValue(dest) == null);  //未被赋值

                        //非List类型
                        bool ifCheckList = !f.FieldType.Equals(typeof(string))
                            && !(f.FieldType.IsGenericType
                            && f.FieldType.Name.Substring(0, 5).Equals("IList"));

                        //必须值
                        if (ifCheckValue || ifCheckList)
                        {
                            // When the key is absent, a string field with no initial value throws,
                            // and so does any field that is neither a string nor a generic type
                            // whose name starts with IList; IList<T> fields and string fields with
                            // defaults may be omitted.
                            throw new ArgumentNullException(f.Name, ErrorMsgUtil.GetSingleton().GetErrorMsgByKey(ErrorMsgUtil.ErrorMsgKey.NoValueForParamter));
                        }

                    }
                }
                catch (Exception e)
                {
                    // The first field that fails ends the whole copy, and the exception reaches
                    // the caller.
                    throw e;
                }
            }
        }

        /// <summary>
        /// IHashObjectList到Model列表
        /// </summary>
        /// <typeparam name="S"></typeparam>
        /// <typeparam name="D"></typeparam>
        /// <param name="src"></param>
        /// <param name="dests"></param>
        public static void FieldInfoFromIHashObject<S, D>(S src, out IList<D> dests)
            where S : IList
            where D : BaseModel, new()
        {
            // Results keep the source order, one model per element; if any element fails
            // conversion, the exception propagates out of the loop.
            dests = new List<D>();
            foreach (var f in src)
            {
                var srcf = f as  IHashObject;
                D destf = default(D);
                FieldInfoFromIHashObject<IHashObject, D>(srcf, out destf);

                dests.Add(destf);
            }
        }
    }
}
