/*
 * Builds the column map for a grid whose quantity field is expanded across several dimensions.
 * Each key is the field name followed by one index per dimension, as in "_qty_1_2", and each value
 * is a label built from the dimension caches. Indexes step like an odometer, the last dimension
 * fastest, up to maxCounts per dimension. With containOffset, each dimension starts at an offset
 * read from the trailing caches, and every index up to that offset first gets an empty label. The
 * static helpers build, parse and recognise such keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using SelneFen.Controls;



namespace CarpaClient.Controls
{
	internal class ExpandFieldWorker
	{
		private DrpGrid drpGrid;

		/// <summary>
		/// 展开字段名
		/// </summary>
		private string field;

		/// <summary>
		/// Number of index values per expanded dimension; the count of entries is the number of
		/// dimensions.
		/// </summary>
		private IList<int> maxCounts;


		private DimCaches caches;

		/// <summary>
		/// 指示是否包含偏移值
		/// </summary>
		private bool containOffset;
	
		public ExpandFieldWorker(DrpGrid drpGrid, string field, IList<int> maxCounts, DimCaches caches, bool containOffset = false)
        {
            this.drpGrid = drpGrid;
            this.field = field;
            this.maxCounts = maxCounts;
			// A null cache set is replaced by an empty one.
			this.caches = caches??new DimCaches();
			this.containOffset = containOffset;
        }

		private DrpGrid DrpGrid
		{
			get { return drpGrid; }
		}


		

		/// <summary>
		/// 扩展对象
		/// </summary>
		public IHashObject ExpandObject
		{
			get
			{
				// Recomputed on every read.
				return GetExpandObject();
			}
		}
		/// <summary>
		/// ("qty", [1, 2]) gives "_qty_1_2"; an empty list gives "_qty".
		/// </summary>
		public static string GetField(string field, IList<int> indexs)
		{
			string rt = string.Format("_{0}", field);
			foreach (int item in indexs)
				rt += string.Format("_{0}", item);
			return rt;
		}

		/// <summary>
		/// Strips leading underscores and keeps the text up to the next one, so "_qty_1_2" gives
		/// "qty". Throws on an empty name, and Substring also throws when no underscore follows the
		/// field.
		/// </summary>
		public static string GetQtyField(string field)
		{
			if (string.IsNullOrEmpty(field))
				throw new InvalidOperationException();
			field = field.TrimStart('_');
			return field.Substring(0,field.IndexOf('_'));
		}

		/// <summary>
		/// Collects every segment that parses as an integer, so "_qty_1_2" gives [1, 2].
		/// </summary>
		public static IList<int> GetIndexs(string field)
		{
			if (string.IsNullOrEmpty(field))
				throw new InvalidOperationException();
			IList<int> rt = new List<int>();
			string[] items = field.Split('_');
			int val;
			foreach (var item in items)
			{
				if(int.TryParse(item,out val))
				{
					rt.Add(val);
				}
			}

			return rt;
		}

		/// <summary>
		/// A prefix test: the name counts as expanded if it starts with "_" plus any quantity
		/// field.
		/// </summary>
		public static bool IsExpandField(string fieldName, ICollection<string> qtyFields)
		{
			if (string.IsNullOrEmpty(fieldName))
				return false;
			foreach (var item in qtyFields)
			{
				if (fieldName.StartsWith(string.Format("_{0}",item)))
					return true;
			}
			return false;
		}

		public static bool IsDetailExpandField(uint dim, string key, IList<string> qtyFields)
		{
			if(!IsExpandField(key,qtyFields))
				return false;
			// Splitting on '_' gives an empty leading part and the field name before the indexes,
			// so "_qty_1_2" has 4 parts and 2 dimensions.
			if ((key.Split('_').Length - 2) != dim)
				return false;
			return true;
		}

		private IHashObject GetExpandObject()
        {
            // Without offsets and with maxCounts [2, 3], the first loop writes only "_f_0_0" as
            // empty. The second loop then writes six keys from "_f_0_0" to "_f_1_2", overwriting
            // the first with a label.
            IList<int> indexs = GetIndexs(), nameIndexs = GetNameIndexs();
            IHashObject rt = new HashObject();
			IList<int> indexs1 = GetIndexs(0);
			// Each dimension's empty range runs from 0 to its offset inclusive, so offsets [1, 2]
			// give 2 × 3 = 6 empty keys before the labelled keys start at [1, 2].
			IList<int> emptyCounts = GetEmptyCounts();
            do
            {
                rt[GetField(indexs1)] = "";
            } while (NextEmptyField(indexs1, emptyCounts));
            do
            {
                rt[GetField(indexs)] = GetName(nameIndexs);
            } while (NextField(indexs, nameIndexs));
			
            return rt;
        }

        /// <summary>
        /// Advances the rightmost dimension that can still grow and resets the dimensions to its
        /// right to 0. Returns false once every combination has been produced.
        /// </summary>
        private bool NextEmptyField(IList<int> indexs, IList<int> emptyCounts)
        {
            for (int i = maxCounts.Count - 1; i >= 0; i--)
            {
                int index = indexs[i];
                int maxCount = emptyCounts[i];
                if (index < maxCount - 1)
                {
                    indexs[i]++;
                    ClearToOffset(indexs, i + 1); // 之前组合清零
                    return true;
                }
            }
            return false;
        }

		private void ClearToOffset(IList<int> indexs, int startIndex)
		{
			for (int i = startIndex; i < indexs.Count; i++)
			{
				indexs[i] = 0;
			}
		}


		private IList<int> GetEmptyCounts()
		{
			IList<int> rt = new List<int>(maxCounts.Count);
			for (int i = 0; i < maxCounts.Count; i++)
				rt.Add(GetOffset(i) + 1);
			return rt;
		}

		

		private IList<int> GetIndexs(int startIndex)
		{
			IList<int> rt = new List<int>(maxCounts.Count);
			for (int i = 0; i < maxCounts.Count; i++)
			{
				rt.Add(startIndex);
			}
			return rt;
		}

		private IList<int> GetIndexs()
		{
			IList<int> rt = new List<int>(maxCounts.Count);
			for (int i = 0; i < maxCounts.Count; i++)
			{
				rt.Add(GetOffset(i));
			}
			return rt;
		}

		/// <summary>
		/// Offsets come from the last maxCounts.Count caches: with 4 caches and 2 dimensions,
		/// dimension 0 reads caches[2] and dimension 1 reads caches[3].
		/// </summary>
		private int GetOffset(int index)
		{
			if(!containOffset)
				return 0;
			int cacheIndex = caches.Count - maxCounts.Count + index;
			return caches[cacheIndex].Offset;
		}

		private IList<int> GetNameIndexs()
        {
            IList<int> rt = new List<int>(maxCounts.Count);
            for (int i = 0; i < maxCounts.Count; i++)
            {
                rt.Add(0);
            }
            return rt;
        }

        /// <summary>
        /// Steps like NextEmptyField but is capped by maxCounts. nameIndexs moves in step with
        /// indexs from 0, so it trails the key index by the offset and selects the cache entry that
        /// labels the column.
        /// </summary>
        private bool NextField(IList<int> indexs, IList<int> nameIndexs)
        {
            
            for (int i = maxCounts.Count - 1; i >= 0; i--)
            {
                int index = indexs[i];
                int nameIndex = nameIndexs[i];
                int maxCount = maxCounts[i];
                if (index < maxCount - 1 && nameIndex <= index)
                {
                    indexs[i]++;
                    nameIndexs[i]++;
                    ClearToOffset(indexs, nameIndexs, i + 1); // 之前组合清零
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Dimensions to the right restart at their offsets for keys and at 0 for names.
		/// </summary>
		private void ClearToOffset(IList<int> indexs, IList<int> nameIndexs, int startIndex)
		{
			for (int i = startIndex; i < indexs.Count; i++)
			{
				indexs[i] =GetOffset(i);
				nameIndexs[i] = 0;
			}
		}

        /// <summary>
        /// Odometer step bounded by maxCounts, with resets to 0.
        /// </summary>
        private bool NextField(IList<int> indexs)
        {
            for (int i = maxCounts.Count - 1; i >= 0; i--)
            {
                int index = indexs[i];
                int maxCount = maxCounts[i];
                if (index < maxCount - 1)
                {
                    indexs[i]++;
                    Clear(indexs, i + 1); // 之前组合清零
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

		/// <summary>
		/// Joins one value per dimension with spaces. Dimension i reads caches[DisplayDimension + i
		/// - 1] and the column named DimensionNames[DisplayDimension + i], so with DisplayDimension
		/// 2, dimension 0 uses caches[1] and name 2. A missing cache or an index past the cache's
		/// count gives an empty label for the whole key.
		/// </summary>
		private string GetName(IList<int> indexs)
		{
			string rt = string.Empty;
			for (int i = 0; i < indexs.Count; i++)
			{
				
					int index = indexs[i];
					int cacheIndex = Convert.ToInt32(DrpGrid.DisplayDimension) + i - 1;
					if (cacheIndex >= caches.Count)
						return string.Empty;
					DimCache cache = caches[cacheIndex];
					if (index >= cache.Count)
						return string.Empty;
					string dimName = DrpGrid.DimensionNames[Convert.ToInt32(DrpGrid.DisplayDimension) + i];
					rt += string.Format(" {0}", cache[index].GetValue<string>(dimName));
				
				
			}
			return rt.TrimStart();
		}

    }


}
