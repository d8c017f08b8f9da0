using System;
using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The client's cache of base-info rows (btype, ptype, ktype, ...), each kind keyed by a field
    /// of its rows (typeid). Pages that change a row put it back here or invalidate it, so the
    /// pages opened later read it new.
    /// </summary>
    public static class XWClientBaseInfoCache
    {
        static readonly Dictionary<string, Dictionary<string, IHashObject>> rows = new Dictionary<string, Dictionary<string, IHashObject>>(StringComparer.OrdinalIgnoreCase);

        static Dictionary<string, IHashObject> Kind(string baseType)
        {
            Dictionary<string, IHashObject> kind;
            if (!rows.TryGetValue(baseType, out kind)) rows[baseType] = kind = new Dictionary<string, IHashObject>();
            return kind;
        }

        static string Key(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Holds row as the row of baseType whose keyField is keyValue; without a row the one
        /// held is dropped, to be read again. Returns the row now held, empty when none is (as a
        /// bill line reads a product's cached fields through it).
        /// </summary>
        public static IHashObject UpdateCache(string baseType, string keyField, object keyValue, IHashObject row = null)
        {
            if (row == null)
            {
                Kind(baseType).Remove(Key(keyValue));
                return new HashObject();
            }
            if (!row.ContainsKey(keyField)) row[keyField] = keyValue;
            Kind(baseType)[Key(keyValue)] = row;
            return row;
        }

        /// <summary>How many rows of baseType are held.</summary>
        public static int Count(string baseType)
        {
            return Kind(baseType).Count;
        }

        /// <summary>Drops the row of baseType with that id.</summary>
        public static void InvalidateBaseInfoCache(string baseType, object typeid)
        {
            Kind(baseType).Remove(Key(typeid));
        }

        /// <summary>The row of baseType with that id; null when none is held.</summary>
        public static IHashObject GetRowData(string baseType, object typeid)
        {
            IHashObject row;
            return Kind(baseType).TryGetValue(Key(typeid), out row) ? row : null;
        }

        /// <summary>
        /// The value of field in each of the rows of baseType with the given ids, by id; ids of
        /// rows not held are left out.
        /// </summary>
        public static IHashObject GetRecord(string baseType, string field, params string[] typeids)
        {
            var result = new HashObject();
            foreach (string typeid in typeids)
            {
                IHashObject row = GetRowData(baseType, typeid);
                if (row != null) result[typeid] = row[field];
            }
            return result;
        }
    }
}
