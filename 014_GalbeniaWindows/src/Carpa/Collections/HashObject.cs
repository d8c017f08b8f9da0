using System;
using System.Collections;
using System.Collections.Generic;

namespace Carpa.Collections
{
    /// <summary>
    /// The client's name for the framework's named bag of values (Galbenia.Web.Script.IHashObject),
    /// with what the client adds to it.
    /// </summary>
    public interface IHashObject : Galbenia.Web.Script.IHashObject
    {
        /// <summary>
        /// A new object holding the same entries; the values themselves are shared.
        /// </summary>
        IHashObject Clone();

        /// <summary>
        /// A new object holding the same entries; deep also copies the hash objects and lists
        /// among the values (to any depth), so that changing the copy leaves this one as it is.
        /// </summary>
        IHashObject Clone(bool deep);

        /// <summary>
        /// A new object holding the same entries: with noClone true the values themselves are
        /// shared (Clone()); otherwise (false or not given) they are copied as Clone(true) does.
        /// </summary>
        IHashObject Clone(bool? noClone);

        /// <summary>
        /// The value under key; null when the key is missing.
        /// </summary>
        object GetValue(string key);

        /// <summary>
        /// The same as GetValue(key): the value under key, null when the key is missing.
        /// </summary>
        object ValueOrNull(string key);

        /// <summary>
        /// The value under key as T; defaultValue when the key is missing or holds null
        /// (the same as GetValue&lt;T&gt;(key, defaultValue)).
        /// </summary>
        T GetHashObject<T>(string key, T defaultValue);

        /// <summary>
        /// Whether the key is there (Contains).
        /// </summary>
        bool VariableExists(string key);

        /// <summary>
        /// Puts value under key, over the value it had.
        /// </summary>
        void SetValue(string key, object value);
    }

    public class HashObject : Galbenia.Web.Script.HashObject, IHashObject
    {
        public HashObject()
        {
        }

        public HashObject(IDictionary<string, object> dictionary)
            : base(dictionary)
        {
        }

        public HashObject(string[] keys, params object[] values)
            : base(keys, values)
        {
        }

        /// <summary>
        /// Entries given as key, value, key, value, ...
        /// </summary>
        public HashObject(string key, object value, params object[] moreKeysAndValues)
        {
            if (moreKeysAndValues.Length % 2 != 0) throw new ArgumentException("键与值的个数不一致", "moreKeysAndValues");
            this[key] = value;
            for (int i = 0; i < moreKeysAndValues.Length; i += 2)
            {
                this[(string)moreKeysAndValues[i]] = moreKeysAndValues[i + 1];
            }
        }

        public IHashObject Clone()
        {
            return new HashObject(this);
        }

        public IHashObject Clone(bool deep)
        {
            HashObject copy = new HashObject(this);
            if (deep)
            {
                foreach (KeyValuePair<string, object> entry in this) copy[entry.Key] = CopyValue(entry.Value);
            }
            return copy;
        }

        public IHashObject Clone(bool? noClone)
        {
            return noClone == true ? Clone() : Clone(true);
        }

        static object CopyValue(object value)
        {
            Galbenia.Web.Script.IHashObject hash = value as Galbenia.Web.Script.IHashObject;
            if (hash != null) return new HashObject(hash).Clone(true);
            IList list = value as IList;
            if (list == null || list.IsFixedSize) return value;
            IList copy = (IList)Activator.CreateInstance(list.GetType());
            foreach (object item in list) copy.Add(CopyValue(item));
            return copy;
        }

        public object GetValue(string key)
        {
            return this[key];
        }

        public object ValueOrNull(string key)
        {
            return this[key];
        }

        public T GetHashObject<T>(string key, T defaultValue)
        {
            return GetValue<T>(key, defaultValue);
        }

        public bool VariableExists(string key)
        {
            return ContainsKey(key);
        }

        public void SetValue(string key, object value)
        {
            this[key] = value;
        }
    }

    /// <summary>
    /// The client's list of hash objects; the client's code also hands it on as a plain IList, and
    /// reads its rows as the client's IHashObject.
    /// </summary>
    public interface IHashObjectList : Galbenia.Web.Script.IHashObjectList, IList
    {
        new IHashObject this[int index] { get; set; }

        new int Count { get; }

        new bool IsReadOnly { get; }

        new void Clear();

        new void RemoveAt(int index);

        /// <summary>
        /// The rows as the client's hash objects (foreach over the list).
        /// </summary>
        new IEnumerator<IHashObject> GetEnumerator();
    }

    public class HashObjectList : Galbenia.Web.Script.HashObjectList, IHashObjectList
    {
        public HashObjectList()
        {
        }

        public HashObjectList(IEnumerable<Galbenia.Web.Script.IHashObject> items)
            : base(items)
        {
        }

        /// <summary>
        /// A list of the rows given, each a hash object or an object whose public properties are
        /// the row's fields (new { text = "...", value = "..." }), as Add takes them.
        /// </summary>
        public HashObjectList(params object[] items)
        {
            foreach (object item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Adds a row: a hash object as it is, any other object as a hash object of its public
        /// properties (name and value).
        /// </summary>
        public void Add(object item)
        {
            Galbenia.Web.Script.IHashObject row = item as Galbenia.Web.Script.IHashObject;
            if (row == null && item != null)
            {
                HashObject fields = new HashObject();
                foreach (System.Reflection.PropertyInfo property in item.GetType().GetProperties())
                {
                    fields[property.Name] = property.GetValue(item, null);
                }
                row = fields;
            }
            base.Add(row);
        }

        /// <summary>
        /// The row at index as the client's hash object (a row of the server's kind put in the list
        /// is replaced by a client copy of it, which stays in its place).
        /// </summary>
        public new IHashObject this[int index]
        {
            get
            {
                Galbenia.Web.Script.IHashObject item = base[index];
                IHashObject row = item as IHashObject;
                if (row == null && item != null) base[index] = row = new HashObject(item);
                return row;
            }
            set { base[index] = value; }
        }

        /// <summary>
        /// The rows in order as the client's hash objects, as the indexer gives them.
        /// </summary>
        public new IEnumerator<IHashObject> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        bool IHashObjectList.IsReadOnly
        {
            get { return false; }
        }
    }

    public static class HashObjectExtensions
    {
        /// <summary>
        /// Copies each entry into target; without overwrite a key target already holds keeps
        /// its value.
        /// </summary>
        public static void CopyTo(this Galbenia.Web.Script.IHashObject hash, Galbenia.Web.Script.IHashObject target, bool overwrite)
        {
            foreach (KeyValuePair<string, object> entry in hash)
            {
                if (overwrite || !target.ContainsKey(entry.Key)) target[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// Copies each entry into target, over the values it holds (as CopyTo into a hash object).
        /// </summary>
        public static void CopyTo(this Galbenia.Web.Script.IHashObject hash, IDictionary<string, object> target)
        {
            foreach (KeyValuePair<string, object> entry in hash)
            {
                target[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// Copies each entry into target; without copyEmpty an entry whose value is null or empty
        /// text is left out, so target keeps its own value there.
        /// </summary>
        public static void CopyTo(this Galbenia.Web.Script.IHashObject hash, IDictionary<string, object> target, bool copyEmpty)
        {
            foreach (KeyValuePair<string, object> entry in hash)
            {
                if (copyEmpty || (entry.Value != null && entry.Value as string != string.Empty)) target[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// The data as T (null when it is no T), as pages take an event's row:
        /// e.RowData.As&lt;IHashObject&gt;().
        /// </summary>
        public static T As<T>(this IHashObject hash) where T : class
        {
            return hash as T;
        }

        /// <summary>
        /// Puts each key with the value at the same place (also a collection initializer's
        /// { keys, values } entry).
        /// </summary>
        public static void Add(this IHashObject hash, string[] keys, params object[] values)
        {
            if (values.Length != keys.Length) throw new ArgumentException("键与值的个数不一致", "values");
            for (int i = 0; i < keys.Length; i++)
            {
                hash[keys[i]] = values[i];
            }
        }
    }
}
