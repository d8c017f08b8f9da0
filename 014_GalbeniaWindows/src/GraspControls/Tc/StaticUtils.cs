using System;
using System.Collections.Generic;

namespace GraspControls.Tc
{
    /// <summary>
    /// A registry kept for the whole client: a value registered under a key (the key's case does
    /// not count for string keys, as with XWSelectorManager) is found again by the key; a later
    /// registration replaces the earlier one. The selector managers derive from it.
    /// </summary>
    public class StaticUtils<TKey, TValue>
    {
        static readonly Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>(
            typeof(TKey) == typeof(string) ? (IEqualityComparer<TKey>)StringComparer.OrdinalIgnoreCase : EqualityComparer<TKey>.Default);

        public static void Register(TKey key, TValue value)
        {
            items[key] = value;
        }

        /// <summary>
        /// The value registered under key; the type's default when none is.
        /// </summary>
        public static TValue Find(TKey key)
        {
            TValue value;
            return key != null && items.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}
