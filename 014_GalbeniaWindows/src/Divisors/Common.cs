using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace Divisors
{
    /// <summary>Grouping helpers over the rows of a grid (the bill pages merge like goods rows with them).</summary>
    public static class Common
    {
        /// <summary>
        /// Folds the rows of one key into the first row of that key, in the rows' order: each later
        /// row is handed with the kept one to merge (kept, row) and then dropped. Rows whose valued
        /// field (valueOf) is empty are no goods row and stay as they are. Read from the callers
        /// (GoodsPage's merge of like goods rows: key of the row, its ptypeid, the sums to add).
        /// </summary>
        public static IHashObjectList GroupCalcOne(IList data, Func<IHashObject, string> keyOf, Func<IHashObject, string> valueOf, Action<IHashObject, IHashObject> merge)
        {
            HashObjectList result = new HashObjectList();
            Dictionary<string, IHashObject> kept = new Dictionary<string, IHashObject>();
            foreach (IHashObject row in data)
            {
                if (string.IsNullOrEmpty(valueOf(row)))
                {
                    result.Add(row);
                    continue;
                }
                string key = keyOf(row);
                IHashObject first;
                if (kept.TryGetValue(key, out first))
                {
                    merge(first, row);
                }
                else
                {
                    kept[key] = row;
                    result.Add(row);
                }
            }
            return result;
        }
    }
}
