using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.DbPage
{
    /// <summary>
    /// 一个维度的展开成员（id 与显示名），Offset 为该维度展开列序号的起点
    /// </summary>
    [Serializable]
    public class DimCache
    {
        private readonly List<IHashObject> cache = new List<IHashObject>();

        public IList<IHashObject> Cache
        {
            get { return cache; }
        }

        public int Offset { get; set; }

        public int Count
        {
            get { return cache.Count; }
        }

        public IHashObject this[int index]
        {
            get { return cache[index]; }
        }

        public void Add(IHashObject item)
        {
            cache.Add(item);
        }
    }

    /// <summary>
    /// 各维度的展开成员
    /// </summary>
    [Serializable]
    public class DimCaches : List<DimCache>
    {
        /// <summary>
        /// 展开的维度（displayDimension + 1 到 dimension）各自的列序号上限：起点加成员数
        /// </summary>
        public IList<int> GetExpandCounts(uint displayDimension, uint dimension)
        {
            IList<int> counts = new List<int>();
            for (int i = Convert.ToInt32(displayDimension); i < dimension; i++)
            {
                DimCache cache = this[i - 1];
                counts.Add(cache.Offset + cache.Count);
            }
            return counts;
        }
    }
}
