/*
 * Compares, sums, copies and reads fields of hash objects. CheckFieldsSame runs CheckFieldSame on
 * each field and stops at the first mismatch. CheckFieldSame treats a missing value, a null and a
 * numeric zero as alike, and compares values of different types as decimals. CollectTotal builds a
 * zero-filled total per field, adds each list item's values into it, and then writes every total
 * into the target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace CarpaClient.Controls
{
    internal static class HashObjectUtils
    {
        /// <summary>
        /// With both objects present and an empty field list, the result is true.
        /// </summary>
        public static bool CheckFieldsSame(IHashObject hoA, IHashObject hoB, IList<string> fields)
        {
            if (hoA == null || hoB == null)
            {
                return false;
            }

            foreach (string field in fields)
            {
                if (!CheckFieldSame(hoA, hoB, field))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The checks run in this order: key presence, then null, then runtime type, then
        /// CompareTo. Each step relies on the ones before it having ruled out missing keys and
        /// nulls.
        /// </summary>
        public static bool CheckFieldSame(IHashObject hoA, IHashObject hoB, string fieldName)
        {
            if (hoA == null || hoB == null)
            {
                return false;
            }

            var misAcontains = hoA.ContainsKey(fieldName) ^ hoB.ContainsKey(fieldName); // 不一致则异或
            if (misAcontains)
            {
                return false;
            }


            // Both objects lack the key, so the field counts as the same.
            if (!hoA.ContainsKey(fieldName))
            {
                return true;
            }

            // Exactly one side is null. This passes only if the other side is a numeric zero: null
            // vs 0m gives true, null vs 5 gives false, and null vs "" gives false.
            var misAnull = hoA[fieldName] == null ^ hoB[fieldName] == null;
            if (misAnull)
            {
                return CheckFieldNotSameNullEquals(hoA[fieldName], hoB[fieldName]); 
            }

            if (hoA[fieldName] == null)
                return true;

            // Values of different runtime types are compared as decimals, so int 3 matches decimal
            // 3.0m, while "abc" against 3 fails.
            var misASameType = hoA[fieldName].GetType() == hoB[fieldName].GetType();
            if (!misASameType)
            {
                return CheckObjectEqualsWhenDifferentType(hoA[fieldName], hoB[fieldName]);
            }

            // For values of the same type, the type must implement IComparable, or the cast throws
            // InvalidCastException.
            if (((IComparable)hoA[fieldName]).CompareTo(hoB[fieldName]) != 0)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// If either value cannot convert to decimal, the values are treated as different.
        /// </summary>
        private static bool CheckObjectEqualsWhenDifferentType(object objA, object objB)
        {
            decimal x, y = 0;
            if (!TryGetDecimal(objA, out x))
            {
                return false;
            }
            if (!TryGetDecimal(objB, out y))
            {
                return false;
            }
            // decimal.Equals ignores scale, so 3.0m equals 3m.
            if (x.Equals(y))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The non-null value must be an int, decimal or double, so a long or float zero gives
        /// false. A double 0.0 converts to 0m and gives true.
        /// </summary>
        private static bool CheckFieldNotSameNullEquals(object objA, object objB)
        {
            var value = objA;
            if (value == null) value = objB;
            if (!(value is int) && !(value is decimal) && !(value is double))
            {
                return false;
            }

            if (Convert.ToDecimal(value).Equals(0m))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The catch absorbs any conversion exception, such as a non-numeric string or a double too
        /// large for decimal, and reports failure with 0.
        /// </summary>
        private static bool TryGetDecimal(object obj, out decimal dValue)
        {
            try
            {
                dValue = Convert.ToDecimal(obj);
                return true;
            }
            catch
            {
                dValue = 0;
                return false;
            }
        }

        /// <summary>
        /// Every field in fields is written to the target, even when the list is null or empty, in
        /// which case each total stays 0.
        /// </summary>
        public static void CollectTotal(IList list, IList<string> fields, IHashObject target)
        {

            var result = GetDictionary(fields, (decimal)0);

            if (list == null || fields == null)
            {
                SetHashObjectValue(result, target);
                return;
            }

            foreach (IHashObject item in list)
            {
                foreach (string field in fields)
                {
                    // A field listed twice has only one dictionary entry, so it is added twice per
                    // item: with qty listed twice and an item qty of 2, the total becomes 4.
                    result[field] += item.GetValue<decimal>(field);
                }
            }

            SetHashObjectValue(result, target);
        }

        private static IDictionary<TKey, TValue> GetDictionary<TKey, TValue>(IList<TKey> list, TValue defaultValue)
        {
            var result = new Dictionary<TKey, TValue>(list.Count);
            foreach (var item in list)
            {
                result[item] = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Values already in the target under the same keys are overwritten.
        /// </summary>
        private static void SetHashObjectValue<TValue>(IDictionary<string, TValue> dict, IHashObject hoTarget)
        {
            if (dict == null)
            {
                return;
            }
            foreach (var pair in dict)
            {
                hoTarget[pair.Key] = pair.Value;
            }
        }

        public static void SetFields(IHashObject hoSource, IHashObject hoTarget, ICollection<string> fields)
        {
            foreach (string field in fields)
            {
                // When the source lacks a field, null is written into the target for that field.
                if (!hoSource.ContainsKey(field))
                {
                    hoTarget[field] = null;
                }
                else
                    hoTarget[field] = hoSource[field];
            }
        }

        /// <summary>
        /// A missing key and a stored null both yield null, so callers cannot tell them apart.
        /// </summary>
        public static object GetValue(IHashObject data, string key)
        {
            if (data == null || !data.ContainsKey(key))
            {
                return null;
            }
            return data[key];
        }

        /// <summary>
        /// A fresh empty HashObjectList is returned but not stored back into data, so adding to it
        /// leaves data unchanged.
        /// </summary>
        public static IList GetList(IHashObject data, string key)
        {
            var list = data.GetValue<IList>(key);
            if (list == null)
            {
                list = new HashObjectList();
            }
            return list;
        }
    }
}
