using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax.Serialization;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// A named bag of values. A missing key reads as null; GetValue converts the stored value to the asked type: a missing key,
    /// null or DBNull gives the type's default.
    /// </summary>
    [Serializable]
    public class HashObject : Dictionary<string, object>, IHashObject
    {
        public HashObject()
        {
        }

        public HashObject(IEqualityComparer<string> comparer)
            : base(comparer)
        {
        }

        public HashObject(IDictionary<string, object> dictionary)
            : base(dictionary)
        {
        }

        public HashObject(IDictionary<string, object> dictionary, IEqualityComparer<string> comparer)
            : base(dictionary, comparer)
        {
        }

        /// <summary>
        /// Pairs keys and values by position.
        /// </summary>
        public HashObject(string[] keys, params object[] values)
        {
            if (keys == null) throw new ArgumentNullException("keys");
            if (values == null || values.Length != keys.Length)
            {
                throw new ArgumentException("键与值的个数不一致", "values");
            }
            for (int i = 0; i < keys.Length; i++)
            {
                this[keys[i]] = values[i];
            }
        }

        protected HashObject(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// A missing key reads as null.
        /// </summary>
        public new object this[string key]
        {
            get
            {
                object value;
                return TryGetValue(key, out value) ? value : null;
            }
            set { base[key] = value; }
        }

        public IHashObject Clone()
        {
            return new HashObject(this, Comparer);
        }

        public bool Contains(string key)
        {
            return ContainsKey(key);
        }

        public bool CheckSetValue(string key, object value)
        {
            if (ContainsKey(key)) return false;
            base[key] = value;
            return true;
        }

        public void CopyTo(IHashObject target)
        {
            foreach (KeyValuePair<string, object> pair in this) target[pair.Key] = pair.Value;
        }

        public void Add(string[] keys, object[] values)
        {
            for (int i = 0; i < keys.Length; i++) Add(keys[i], values[i]);
        }

        public T GetValue<T>(string key)
        {
            return GetValue<T>(key, default(T));
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            object value;
            if (!TryGetValue(key, out value) || value == null || value is DBNull)
            {
                return defaultValue;
            }
            return (T)ObjectConverter.ConvertObjectToType(value, typeof(T), null);
        }
    }
}
