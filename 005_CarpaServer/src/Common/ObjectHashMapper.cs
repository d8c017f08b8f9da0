/*
 * Copies the public fields of a subclass, found by reflection, to and from request query strings,
 * hash objects, dictionaries and a script context. Fill and FromDic write into the fields, while
 * ToHash, FillHash and ToContext read them out under each field's exact name. FromHash goes
 * through FromDic. ConvertToPropertItem builds one new mapped object per row through FromHash.
 */
namespace CarpaServer.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;

    using Galbenia.Web.Script;

    [Serializable]
    public class ObjectHashMapper
    {
        public void Fill(Controller controller)
        {
            Type type = this.GetType();
            // GetFields with no flags returns only public fields, so private or protected fields
            // are never mapped.
            FieldInfo[] fieldInfos = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                string queryString = controller.Request.QueryString[fieldInfo.Name];
                if (null != queryString)
                {
                    // The raw query-string text is set with no conversion, so only string-typed
                    // fields can take it.
                    fieldInfo.SetValue(this, queryString);
                }
            }
        }

        public IHashObject ToHash()
        {
            IHashObject list = new HashObject();
            Type type = this.GetType();
            FieldInfo[] fieldInfos = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                // The key is created first so the indexer assignment below always has a key to
                // write its value to.
                HashObjectHelper.EnsureKey(list, fieldInfo.Name);
                list[fieldInfo.Name] = fieldInfo.GetValue(this);
            }

            return list;
        }

        //将类变量放入dicObj
        public void FillHash(ref IHashObject obj)
        {
            Type type = this.GetType();
            FieldInfo[] fieldInfos = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                HashObjectHelper.EnsureKey(obj, fieldInfo.Name);
                obj[fieldInfo.Name] = fieldInfo.GetValue(this);
            }
        }

        public void FromHash(IHashObject obj)
        {
            FromDic(obj);

        }
        //将字典数据放入类变量
        public void FromDic(IDictionary<string, object> obj)
        {
            Type type = this.GetType();

            FieldInfo[] fieldInfos = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                string fieldName = fieldInfo.Name.ToLower();
                if (obj.ContainsKey(fieldName) || obj.ContainsKey(fieldInfo.Name))
                {
                    try
                    {
                        object val = null;
                        // If both spellings are present, the exact-case key wins because it is
                        // read second: for a field Name with name="a" and Name="b", the field gets
                        // "b".
                        if (obj.ContainsKey(fieldName))
                        {
                            val = obj[fieldName];
                        }
                        if (obj.ContainsKey(fieldInfo.Name))
                        {
                            val = obj[fieldInfo.Name];
                        }
                        // A null or DBNull value leaves the field at its current value.
                        if (val != null && val.GetType() != typeof(DBNull))
                        {
                            Type t = fieldInfo.FieldType;
                            //write for datatime
                            if (val.GetType() == typeof(DateTime) && t == typeof(string))
                                fieldInfo.SetValue(this, Convert.ToDateTime(val).ToString("yyyy-MM-dd"));
                            else
                                fieldInfo.SetValue(this, Convert.ChangeType(val, t));
                        }
                    }
                    catch (Exception ex)
                    {
                        // The field name is appended straight after the inner message with no
                        // separator, and the inner exception is not kept.
                        throw new FromDicException(ex.Message + fieldInfo.Name);
                    }
                }
            }
        }


        /// <summary>
        /// Turns the rows a page sends (hash objects) into mapped objects of type T, one for each
        /// row, filled by FromHash; no rows give null.
        /// </summary>
        public IList<T> ConvertToPropertItem<T>(object[] items) where T : ObjectHashMapper, new()
        {
            if (items == null)
                return null;
            IList<T> list = new List<T>();
            // Each element is cast to IHashObject, so an element of any other type throws; an
            // empty array gives an empty list.
            foreach (IHashObject item in items)
            {
                T field = new T();
                field.FromHash(item);
                list.Add(field);
            }
            return list;
        }

        public void ToContext(ScriptContext context)
        {
            Type type = this.GetType();
            FieldInfo[] fieldInfos = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                // Every public field is written, nulls included, replacing any value the context
                // already holds under that name.
                context[fieldInfo.Name] = fieldInfo.GetValue(this);
            }
        }

        private class FromDicException : Exception
        {
            public FromDicException(string msg)
                : base(msg)
            { }
        }
    }

}
