/*
 * Caches, per product id, a list of color entries and a list of size entries, where each entry is
 * an IHashObject. ModifyColorSizeCache fills or replaces both lists together. The Try and Get
 * methods read the lists back, and the index helpers map between a list position and the color or
 * size id stored there. The two dictionaries are only written together, so an id present in one is
 * present in the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;

namespace CarpaClient.Controls
{
    /// <summary>
    /// 商品的缓存
    /// </summary>
    class DressGridCacheWorker
    {
        #region 变量定义与构造函数
        /// <summary>
        /// 颜色缓存
        /// </summary>
        Dictionary<string, System.Collections.IList> colorInfoListCache;
        /// <summary>
        /// 尺码缓存
        /// </summary>
        Dictionary<string, System.Collections.IList> sizeInfoListCache;

        public DressGridCacheWorker()
        {
            colorInfoListCache = new Dictionary<string, IList>();
            sizeInfoListCache = new Dictionary<string, IList>();
        }
        #endregion

        #region 【缓存操作】ModifyColorSizeCache
        /// <summary>
        /// A null or empty id is refused with false. Otherwise both lists are stored under the id,
        /// replacing any earlier ones; null lists are stored as given.
        /// </summary>
        public bool ModifyColorSizeCache(string ptypeid, IList colorInfoList, IList sizeInfoList)
        {
            if (string.IsNullOrEmpty(ptypeid))
                return false;
            if (colorInfoListCache.ContainsKey(ptypeid))
                colorInfoListCache[ptypeid] = colorInfoList;
            else
                colorInfoListCache.Add(ptypeid, colorInfoList);
            if (sizeInfoListCache.ContainsKey(ptypeid))
                sizeInfoListCache[ptypeid] = sizeInfoList;
            else
                sizeInfoListCache.Add(ptypeid, sizeInfoList);
            return true;
        }
        #endregion
        #region 【缓存操作】TryGetColorList/TryGetSizeList 返回布尔值
        /// <summary>
        /// Presence is judged by the key, so this returns true even when the stored list is null. A
        /// null id throws from the dictionary lookup, whereas the Get methods check for it first.
        /// </summary>
        public bool TryGetColorList(string ptypeid, out System.Collections.IList list)
        {
            list = null;
            if (colorInfoListCache.ContainsKey(ptypeid))
            {
                list = colorInfoListCache[ptypeid];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same rules as TryGetColorList, but for the size cache.
        /// </summary>
        public bool TryGetSizeList(string ptypeid, out System.Collections.IList list)
        {
            list = null;
            if (sizeInfoListCache.ContainsKey(ptypeid))
            {
                list = sizeInfoListCache[ptypeid];
                return true;
            }
            return false;
        }
        #endregion
        #region 【缓存操作】GetColorList/GetSizeList 返回缓存数据
        public IList GetColorList(string ptypeid)
        {
            // An empty id yields null, and an id never cached throws, so a product must be cached
            // before it is read.
            if (string.IsNullOrEmpty(ptypeid))
                return null;
            IList list;
            if (TryGetColorList(ptypeid, out list))
                return list;
            throw new Exception(string.Format("商品ID为{0}的商品ColorList不存在，请确认是否添加。", ptypeid));
        }

        /// <summary>
        /// 获取指定商品ID的商品SizeList对象
        /// </summary>
        public IList GetSizeList(string ptypeid)
        {
            if (string.IsNullOrEmpty(ptypeid))
                return null;
            IList list;
            if (TryGetSizeList(ptypeid, out list))
                return list;
            throw new Exception(string.Format("商品ID为{0}的商品SizeList不存在，请确认是否添加。", ptypeid));
        }
        /// <summary>
        /// 获取指定商品ID的商品SizeList对象
        /// </summary>
        public IList GetSizeList(string ptypeid, bool throwException)
        {
            if (string.IsNullOrEmpty(ptypeid))
                return null;
            IList list;
            if (TryGetSizeList(ptypeid, out list))
                return list;
            else
            {
                // Passing false turns the missing-id case into a null result instead of an
                // exception.
                if (throwException)
                    throw new Exception(string.Format("商品ID为{0}的商品SizeList不存在，请确认是否添加。", ptypeid));
                else
                    return null;
            }
        }
        #endregion

        #region IsSingleColorSize
        /// <summary>
        /// 判断某商品的颜色尺码是否只有一个
        /// </summary>
        /// <param name="ptypeid">对应的商品类型ID</param>
        public bool IsSingleColorSize(string ptypeid)
        {
            // Either Get call throws for an uncached id. An empty id or a cached null list yields
            // false, and the result is true only when both lists hold exactly one entry.
            IList colorList = GetColorList(ptypeid);
            IList sizeList = GetSizeList(ptypeid);

            if (colorList == null || sizeList == null)
                return false;

            if (colorList.Count == 1 && sizeList.Count == 1)
                return true;

            return false;
        }
        #endregion

        #region 得到指定商品指定序位的的颜色ID和尺码ID 和尺码Index

        /// <summary>
        /// 取得对应类型商品指定index的颜色ID
        /// </summary>
        /// <param name="ptypeid">对应的商品类型ID</param>
        /// <param name="index">指定的索引位置</param>
        public int GetColorID(string ptypeid, int index)
        {
            // Fetches the cached list, which throws if the id was never cached, then reads the
            // color id at that position.
            IList list = GetColorList(ptypeid);
            return GetColorID(list, index);
        }

        /// <summary>
        /// 取得对应类型商品指定index的尺码ID
        /// </summary>
        /// <param name="ptypeid">对应的商品类型ID</param>
        /// <param name="index">指定的索引位置</param>
        public int GetSizeID(string ptypeid, int index)
        {
            IList list = GetSizeList(ptypeid);
            return GetSizeID(list, index);
        }

        /// <summary>
        /// A null list or an index at or past the end throws InvalidOperationException. Otherwise
        /// the entry is cast to IHashObject and its color id read.
        /// </summary>
        static int GetColorID(IList list, int index)
        {
            if (list == null)
            {
                throw new InvalidOperationException("尺码缓存为空。");
            }
            if (list.Count <= index)
            {
                throw new InvalidOperationException("指定的尺码Index不存在");
            }
            IHashObject ho = (IHashObject)list[index];
            int colorid = ho.GetValue<int>(DressClientSettings.ColorIdField);
            return colorid;
        }

        /// <summary>
        /// Follows the same checks as GetColorID but reads the size id field.
        /// </summary>
        static int GetSizeID(IList list, int index)
        {
            if (list == null)
            {
                throw new InvalidOperationException("尺码缓存为空。");
            }
            if (list.Count <= index)
            {
                throw new InvalidOperationException("指定的尺码Index不存在");
            }
            IHashObject ho = (IHashObject)list[index];
            int sizeid = ho.GetValue<int>(DressClientSettings.SizeIdField);
            return sizeid;
        }

        /// <summary>
        /// 根据尺码ID取得对应的尺码Index
        /// </summary>
        /// <param name="ptypeid">商品ID</param>
        /// <param name="sizeid">尺码ID</param>
        /// <returns></returns>
        public int GetSizeIndex(string ptypeid, int sizeid)
        {
            IList list = GetSizeList(ptypeid);
            return GetSizeIndex(list, sizeid);
        }
        /// <summary>
        /// 根据尺码ID取得对应的尺码Index
        /// </summary>
        /// <param name="sizeInfoList"></param>
        /// <param name="sizeid"></param>
        /// <returns></returns>
        public int GetSizeIndex(IList sizeInfoList, int sizeid)
        {
            // A linear scan returns the first position whose size id matches; if none matches it
            // throws rather than returning −1.
            if (sizeInfoList == null)
            {
                throw new InvalidOperationException("尺码缓存列表为空。");
            }
            for (int i = 0; i < sizeInfoList.Count; i++)
            {
                IHashObject ho = (IHashObject)sizeInfoList[i];
                if (ho.GetValue<int>(DressClientSettings.SizeIdField) == sizeid)
                {
                    return i;
                }
            }
            throw new InvalidOperationException("应对的尺码ID在缓存列表中没有找到。");
        }

        #endregion

        #region 根据颜色ID，求到颜色名称

        /// <summary>
        /// Returns the name of the first entry with the given color id. A null list gives an empty
        /// string, while a list with no match gives null.
        /// </summary>
        string _GetColorName(IList colorInfoList, int colorid)
        {
            if (colorInfoList == null)
                return "";

            string result = null;
            for (int i = 0; i < colorInfoList.Count; i++)
            {
                IHashObject subho = (IHashObject)colorInfoList[i];
                if (subho.GetValue<int>(DressClientSettings.ColorIdField) == colorid)
                {
                    result = subho.GetValue<string>(DressClientSettings.ColorNameField);
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
