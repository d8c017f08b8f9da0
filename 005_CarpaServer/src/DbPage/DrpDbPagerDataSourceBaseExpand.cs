/*
 * Generates column keys and display captions for quantity fields expanded across one or more grid
 * dimensions. Each worker walks every index combination, up to the per-dimension counts, in
 * odometer order. For each combination it forms a key such as _qty_0_1 from the field name and the
 * indexes. It builds the caption by looking up each index in that dimension's cache and joining
 * the names with spaces. The static helpers parse keys back into field name and indexes and test
 * whether a key belongs to a quantity field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Collections;

namespace CarpaServer.DbPage
{
    internal class ExpandFieldWorker
    {
        private DrpDbPagerDataSourceBase drpGrid;
        private string field;
        /// <summary>
        /// Holds, per expanded dimension in order, how many values that dimension has. Its length
        /// fixes the number of indexes in every key.
        /// </summary>
        private IList<int> maxCounts;
        /// <summary>
        /// One list of records per dimension. A null argument becomes an empty list, which makes
        /// every caption empty.
        /// </summary>
        private IList<IList> caches;

        public ExpandFieldWorker(DrpDbPagerDataSourceBase drpGrid,
            string field, IList<int> maxCounts, IList<IList> caches)
        {
            this.drpGrid = drpGrid;
            this.field = field;
            this.maxCounts = maxCounts;
            this.caches = caches ?? new List<IList>();
        }

        private DrpDbPagerDataSourceBase DrpGrid
        {
            get { return drpGrid; }
        }

        /// <summary>
        /// Each read recomputes the whole mapping from key to caption.
        /// </summary>
        public IHashObject ExpandObject
        {
            get { return GetExpandObject(); }
        }

        /// <summary>
        /// Example: field qty with indexes [1, 2] gives _qty_1_2.
        /// </summary>
        public static string GetField(string field, IList<int> indexs)
        {
            string str = string.Format("_{0}", field);
            foreach (int index in indexs)
            {
                str += string.Format("_{0}", index);
            }
            return str;
        }

        /// <summary>
        /// Example: _qty_1_2 becomes qty once the leading underscores are trimmed. A name with no
        /// further underscore makes Substring throw, because IndexOf returns -1.
        /// </summary>
        public static string GetQtyField(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                throw new InvalidOperationException();
            }
            field = field.TrimStart('_');
            return field.Substring(0, field.IndexOf('_'));
        }

        /// <summary>
        /// Every underscore-separated part that parses as an integer is collected, so _qty_1_2
        /// yields [1, 2]. A numeric segment inside the field name itself would be picked up as
        /// well.
        /// </summary>
        public static IList<int> GetIndexs(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                throw new InvalidOperationException();
            }
            IList<int> indexs = new List<int>();
            string[] parts = field.Split('_');
            foreach (string part in parts)
            {
                int index;
                if (int.TryParse(part, out index))
                {
                    indexs.Add(index);
                }
            }
            return indexs;
        }

        /// <summary>
        /// The match is a case-insensitive prefix test, so _Qty_0 matches qty, and so does any
        /// longer name beginning with _qty.
        /// </summary>
        public static bool IsExpandField(string fieldName, IList<string> qtyFields)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return false;
            }
            foreach (string qtyField in qtyFields)
            {
                if (fieldName.ToLower().StartsWith(string.Format("_{0}", qtyField.ToLower())))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsDetailExpandField(uint dim, string key, IList<string> qtyFields)
        {
            if (!IsExpandField(key, qtyFields))
            {
                return false;
            }
            // Splitting _qty_1_2 gives an empty part, qty, 1 and 2, four parts in all, so the key
            // has 4 - 2 = 2 dimensions.
            if (key.Split('_').Length - 2 != dim)
            {
                return false;
            }
            return true;
        }

        private IHashObject GetExpandObject()
        {
            // Setting the last index to -1 lets the first NextField call step it to 0, so the
            // first key is the all-zero combination. With no dimensions this indexer throws.
            IList<int> indexs = GetIndexs();
            indexs[indexs.Count - 1] = -1;
            IHashObject expandValues = new HashObject();
            while (NextField(indexs))
            {
                expandValues[GetField(indexs)] = GetName(indexs);
            }
            return expandValues;
        }

        private IList<int> GetIndexs()
        {
            IList<int> indexs = new List<int>(maxCounts.Count);
            for (int i = 0; i < maxCounts.Count; i++)
            {
                indexs.Add(0);
            }
            return indexs;
        }

        /// <summary>
        /// Steps like an odometer: the rightmost index that can still grow is incremented and all
        /// later ones reset. With counts [2, 3] the order is [0,0], [0,1], [0,2], [1,0], [1,1],
        /// [1,2], after which it returns false.
        /// </summary>
        private bool NextField(IList<int> indexs)
        {
            for (int i = maxCounts.Count - 1; i >= 0; i--)
            {
                int n = indexs[i];
                int k = maxCounts[i];
                if (n < k - 1)
                {
                    indexs[i] = ++n;
                    // 清除后面的索引
                    Clear(indexs, i + 1);
                    return true;
                }
            }
            return false;
        }

        private void Clear(IList<int> indexs, int startIndex)
        {
            for (int i = startIndex; i < indexs.Count; i++)
            {
                indexs[i] = 0;
            }
        }

        private string GetField(IList<int> indexs)
        {
            return GetField(field, indexs);
        }

        private string GetName(IList<int> indexs)
        {
            string n = string.Empty;
            for (int i = 0; i < indexs.Count; i++)
            {
                int index = indexs[i];
                // Caches are offset by one from the dimension names. With DisplayDimension 1,
                // position 0 reads caches[0] but takes its caption field from DimensionNames[1].
                int dim = Convert.ToInt32(DrpGrid.DisplayDimension) + i - 1;
                // A dimension or index outside its cache returns an empty caption and discards the
                // parts already built.
                if (dim >= caches.Count)
                {
                    return string.Empty;
                }
                IList cache = caches[dim];
                if (index >= cache.Count)
                {
                    return string.Empty;
                }
                string fieldName = DrpGrid.CacheWorker.DimensionNames[
                    Convert.ToInt32(DrpGrid.DisplayDimension) + i];
                n += " " + (cache[index] as IHashObject).GetValue<string>(fieldName);
            }
            return n.TrimStart();
        }
    }

    #region 存储过程版本

    internal class SpExpandFieldWorker
    {
        private SpDrpDbPagerDataSourceBase drpGrid;
        private string field;
        private IList<int> maxCounts;
        private DimCaches caches;

        /// <summary>
        /// When true, each dimension's indexes start from its cache's Offset instead of 0.
        /// </summary>
        private bool containOffset;
        public SpExpandFieldWorker(SpDrpDbPagerDataSourceBase drpGrid,
            string field, IList<int> maxCounts, DimCaches caches,
            bool containOffset = false)
        {
            // Unlike the list-based worker, a null cache collection is rejected here.
            if (caches == null)
            {
                throw new InvalidOperationException();
            }
            this.drpGrid = drpGrid;
            this.field = field;
            this.maxCounts = maxCounts;
            this.caches = caches;

            this.containOffset = containOffset;
        }

        private SpDrpDbPagerDataSourceBase DrpGrid
        {
            get { return drpGrid; }
        }

        public IHashObject ExpandObject
        {
            get { return GetExpandObject(); }
        }

        public static string GetField(string field, IList<int> indexs)
        {
            string str = string.Format("_{0}", field);
            foreach (int index in indexs)
            {
                str += string.Format("_{0}", index);
            }
            return str;
        }

        public static string GetQtyField(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                throw new InvalidOperationException();
            }
            field = field.TrimStart('_');
            return field.Substring(0, field.IndexOf('_'));
        }

        public static IList<int> GetIndexs(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                throw new InvalidOperationException();
            }
            IList<int> indexs = new List<int>();
            string[] parts = field.Split('_');
            foreach (string part in parts)
            {
                int index;
                if (int.TryParse(part, out index))
                {
                    indexs.Add(index);
                }
            }
            return indexs;
        }

        public static bool IsExpandField(string fieldName, IList<string> qtyFields)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return false;
            }
            foreach (string qtyField in qtyFields)
            {
                if (fieldName.ToLower().StartsWith(string.Format("_{0}", qtyField.ToLower())))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsDetailExpandField(uint dim, string key, IList<string> qtyFields)
        {
            if (!IsExpandField(key, qtyFields))
            {
                return false;
            }
            if (key.Split('_').Length - 2 != dim)
            {
                return false;
            }
            return true;
        }

        private IHashObject GetExpandObject()
        {
            IList<int> indexs = GetIndexs();
            IHashObject expandValues = new HashObject();
            // The do-while emits the starting combination before stepping, so the result holds at
            // least one entry even when a count is 0.
            do
            {
                expandValues[GetField(indexs)] = GetName(indexs);
            } while (NextField(indexs));
            return expandValues;
        }

        private IList<int> GetIndexs()
        {
            IList<int> indexs = new List<int>(maxCounts.Count);
            for (int i = 0; i < maxCounts.Count; i++)
            {
                indexs.Add(GetOffset(i));
            }
            return indexs;
        }

        private IList<int> GetNameIndexs()
        {
            IList<int> indexs = new List<int>(maxCounts.Count);
            for (int i = 0; i < maxCounts.Count; i++)
            {
                indexs.Add(0);
            }
            return indexs;
        }

        private int GetOffset(int index)
        {
            if (!containOffset)
            {
                return 0;
            }
            // The expanded dimensions are the last maxCounts.Count caches. With 3 caches and 2
            // counts, index 0 reads caches[1].Offset and index 1 reads caches[2].Offset.
            int dim = caches.Count - maxCounts.Count + index;
            return caches[dim].Offset;
        }

        /// <summary>
        /// Same odometer step as the list version, but later indexes reset to their offsets. The
        /// index is compared with the count as an absolute position, so with offset 2 and count 4 a
        /// dimension visits only 2 and 3.
        /// </summary>
        private bool NextField(IList<int> indexs)
        {
            for (int i = maxCounts.Count - 1; i >= 0; i--)
            {
                int n = indexs[i];
                int k = maxCounts[i];
                if (n < k - 1)
                {
                    indexs[i] = ++n;
                    // 清除后面的索引
                    ClearToOffset(indexs, i + 1);
                    return true;
                }
            }
            return false;
        }

        private bool NextField(IList<int> indexs, IList<int> nameIndexs)
        {
            for (int i = maxCounts.Count - 1; i >= 0; i--)
            {
                int n = indexs[i];
                int m = nameIndexs[i];
                int k = maxCounts[i];
                if (n < k - 1 && m <= n)
                {
                    indexs[i] = ++n;
                    nameIndexs[i] = ++m;

                    // 清除后面的索引
                    ClearToOffset(indexs, nameIndexs, i + 1);

                    return true;
                }
            }
            return false;
        }

        private void ClearToOffset(IList<int> indexs, int startIndex)
        {
            for (int i = startIndex; i < indexs.Count; i++)
            {
                indexs[i] = GetOffset(i);
            }
        }

        private void ClearToOffset(IList<int> indexs, IList<int> nameIndexs,
            int startIndex)
        {
            for (int i = startIndex; i < indexs.Count; i++)
            {
                indexs[i] = GetOffset(i);
                nameIndexs[i] = 0;
            }
        }

        private string GetField(IList<int> indexs)
        {
            return GetField(field, indexs);
        }

        private string GetName(IList<int> indexs)
        {
            string n = string.Empty;
            for (int i = 0; i < indexs.Count; i++)
            {
                int index = indexs[i];
                int dim = Convert.ToInt32(DrpGrid.DisplayDimension) + i - 1;
                if (dim >= caches.Count)
                {
                    return string.Empty;
                }
                DimCache cache = caches[dim];
                // The index, offset included, is checked against the cache's Count; an
                // out-of-range position gives an empty caption.
                if (index >= cache.Count)
                {
                    return string.Empty;
                }
                string fieldName = DrpGrid.CacheWorker.DimensionNames[
                    Convert.ToInt32(DrpGrid.DisplayDimension) + i];
                n += " " + cache[index].GetValue<string>(fieldName);
            }
            return n.TrimStart();
        }
    }

    #endregion
}
