using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// A named bag of values: a data row, the parameters of a call, a JSON object.
    /// </summary>
    public interface IHashObject : IDictionary<string, object>
    {
        T GetValue<T>(string key);

        T GetValue<T>(string key, T defaultValue);

        /// <summary>
        /// A copy with the same keys and values (the values themselves are not copied).
        /// </summary>
        IHashObject Clone();

        /// <summary>
        /// Sets key to value when the key is missing; a key that is there keeps its value.
        /// Returns true when the value was set.
        /// </summary>
        bool CheckSetValue(string key, object value);

        /// <summary>
        /// Whether the key is there (ContainsKey).
        /// </summary>
        bool Contains(string key);

        /// <summary>
        /// Puts every key and value of this object into target, over the values it had.
        /// </summary>
        void CopyTo(IHashObject target);

        /// <summary>
        /// Adds each key with the value at its position.
        /// </summary>
        void Add(string[] keys, object[] values);
    }
}
