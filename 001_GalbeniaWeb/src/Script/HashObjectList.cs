using System;
using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    public class HashObjectList : List<IHashObject>, IHashObjectList
    {
        public HashObjectList()
        {
        }

        public HashObjectList(IEnumerable<IHashObject> items)
            : base(items)
        {
        }

        public void Add(string[] keys, params object[] values)
        {
            Add(new HashObject(keys, values));
        }

        /// <summary>
        /// Sorts the rows by the value of field (nulls first), keeping rows of equal value in
        /// their order.
        /// </summary>
        public void Sort(string field, bool ascending)
        {
            List<IHashObject> sorted = new List<IHashObject>(this);
            Comparison<IHashObject> compare = delegate(IHashObject a, IHashObject b)
            {
                object x = a[field], y = b[field];
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                int c;
                if (x.GetType() == y.GetType() && x is IComparable) c = ((IComparable)x).CompareTo(y);
                else if (x is IConvertible && y is IConvertible && !(x is string) && !(y is string))
                    c = Convert.ToDecimal(x, System.Globalization.CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(y, System.Globalization.CultureInfo.InvariantCulture));
                else c = String.CompareOrdinal(Convert.ToString(x, System.Globalization.CultureInfo.InvariantCulture), Convert.ToString(y, System.Globalization.CultureInfo.InvariantCulture));
                return ascending ? c : -c;
            };
            int[] order = new int[sorted.Count];
            for (int i = 0; i < order.Length; i++) order[i] = i;
            Array.Sort(order, delegate(int i, int j)
            {
                int c = compare(sorted[i], sorted[j]);
                return c != 0 ? c : i.CompareTo(j);
            });
            Clear();
            foreach (int i in order) Add(sorted[i]);
        }
    }
}
