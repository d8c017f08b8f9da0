/*
 * Looks up product, colour, size and size-group records through four BaseInfoCacheWorker instances
 * that are created on first use. It turns a product's comma-separated size id lists into arrays,
 * or into lists of id/name pairs. A product record supplies either its own size id list or a size
 * group id. A group id is zero-padded and resolved in the size-group cache; each size id is then
 * padded and named from the size cache. Lookups that find no record throw
 * InvalidOperationException rather than returning null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace Galbenia.XiWa.Script
{
    public class DressBaseInfoCacheWorker
    {
        private const string STR_SizeidField = "sizeid";
        private const string STR_Psgsizeidlist = "psgsizeidlist";
        private const string STR_Sizegroupid = "sizegroupid";
        private const string STR_SizenameField = "sizename";
        private const string STR_SizeGroupTypeName = "psgtype";
        private const string STR_SizeIdListField = "sizeidlist";
        private string productTypeName;
        private string colorTypeName;
        private string sizeTypeName;
        private BaseInfoCacheWorker productWorker;
        private BaseInfoCacheWorker colorWorker;
        private BaseInfoCacheWorker sizeWorker;
        private BaseInfoCacheWorker sizeGroupWorker;
        /// <summary>
        /// Unlike the other three type names, the size-group type name is fixed to psgtype instead
        /// of being passed to the constructor.
        /// </summary>
        private string sizeGroupTypeName = STR_SizeGroupTypeName;
        /// <summary>
        /// Only stores the type names; no worker or cache is created until a property is first
        /// read.
        /// </summary>
        public DressBaseInfoCacheWorker(string productTypeName, string colorTypeName, string sizeTypeName)
        {
            this.productTypeName = productTypeName;
            this.colorTypeName = colorTypeName;
            this.sizeTypeName = sizeTypeName;
        }

        /// <summary>
        /// Each Cache/Config pair reads through the lazy worker property below, so the first read
        /// of either one creates that worker.
        /// </summary>
        public XWBaseInfoCache ProductCache
        {
            get { return ProductWorker.Cache; }
        }

        public XWBaseInfoConfig ProductConfig
        {
            get { return ProductWorker.Config; }
        }

        public XWBaseInfoCache ColorCache
        {
            get { return ColorWorker.Cache; }
        }

        public XWBaseInfoConfig ColorConfig
        {
            get { return ColorWorker.Config; }
        }

        public XWBaseInfoCache SizeCache
        {
            get { return SizeWorker.Cache; }
        }

        public XWBaseInfoConfig SizeConfig
        {
            get { return SizeWorker.Config; }
        }

        public XWBaseInfoCache SizeGroupCache
        {
            get { return SizeGroupWorker.Cache; }
        }

        public XWBaseInfoConfig SizeGroupConfig
        {
            get { return SizeGroupWorker.Config; }
        }

        protected BaseInfoCacheWorker ProductWorker
        {
            get
            {
                // On first access the worker is created and stored, and the getter then reads
                // itself again, which now takes the else branch and returns the stored field; the
                // three getters below follow the same pattern.
                if (productWorker == null)
                {
                    productWorker = new BaseInfoCacheWorker(productTypeName);
                    return ProductWorker;
                }
                else
                    return productWorker;
            }
        }

        protected BaseInfoCacheWorker ColorWorker
        {
            get
            {
                if (colorWorker == null)
                {
                    colorWorker = new BaseInfoCacheWorker(colorTypeName);
                    return ColorWorker;
                }
                else
                    return colorWorker;
            }
        }

        protected BaseInfoCacheWorker SizeWorker
        {
            get
            {
                if (sizeWorker == null)
                {
                    sizeWorker = new BaseInfoCacheWorker(sizeTypeName);
                    return SizeWorker;
                }
                else
                    return sizeWorker;
            }
        }

        protected BaseInfoCacheWorker SizeGroupWorker
        {
            get
            {
                if (sizeGroupWorker == null)
                {
                    sizeGroupWorker = new BaseInfoCacheWorker(sizeGroupTypeName);
                    return SizeGroupWorker;
                }
                else
                    return sizeGroupWorker;
            }
        }

        /// <summary>
        /// Public, so callers can read the product column that holds the comma-separated size ids.
        /// </summary>
        public static string SizeIdListField
        {
            get { return STR_SizeIdListField; }
        }

        /// <summary>
        /// 获取商品缓存信息
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        public IHashObject GetProductRecord(string typeId)
        {
            // Turns a cache miss into an exception, so callers in this class get either a record
            // or an exception, never a null.
            IHashObject record = ProductCache.GetRecord(typeId);
            if (record == null)
            {
                throw new System.InvalidOperationException(string.Format("商品ID为{0}的商品基本信息没有找到。", typeId));
            }
            return record;
        }

        public string[] GetProductSizeIds(string typeId)
        {
            // An empty id is rejected before any cache lookup.
            if (string.IsNullOrEmpty(typeId)) throw new Exception("商品ID为空");
            IHashObject ptypeInfo = GetProductRecord(typeId);
            if (ptypeInfo == null) throw new Exception(string.Format("未找到商品ID为【{0}】的缓存数据，请确认此商品未被删除", typeId));
            // The product's own sizeidlist column is split as it is; GetIds throws if that column
            // is empty.
            return GetIds(ptypeInfo.GetValue<string>(SizeIdListField));
        }

        /// <summary>
        /// Two-step lookup: the product record gives a size group id, and that group's record gives
        /// the size id list.
        /// </summary>
        public string[] GetProductSizeGroupIds(string typeId)
        {
            string groupId = GetSizeGroupId(typeId);
            return GetSizeGroupIds(groupId);
        }

        public string GetSizeGroupId(string typeId)
        {
            IHashObject record = GetProductRecord(typeId);
            string groupId = record.GetValue<string>(STR_Sizegroupid);
            return groupId;
        }

        public string[] GetSizeGroupIds(string groupid)
        {
            // A product with no size group gives an empty array rather than an exception.
            if (string.IsNullOrEmpty(groupid))
            {
                return new string[0];
            }
            // The id is padded to five characters before the lookup, e.g. "12" becomes "00012";
            // ids of five or more characters are left unchanged.
            groupid = groupid.PadLeft(5, '0');
            IHashObject record = SizeGroupCache.GetRecord(groupid);
            if (record == null)
            {
                throw new InvalidOperationException(string.Format("尺码组ID为{0}的尺码组信息缓存没有找到。", groupid));
            }
            string sizeIds = record.GetValue<string>(STR_Psgsizeidlist);
            return GetIds(sizeIds);
        }

        public string GetSizeName(string sizeid)
        {
            IHashObject record = SizeCache.GetRecord(sizeid);
            if (record == null)
            {
                throw new InvalidOperationException(string.Format("尺码ID为{0}的基本信息缓存没有找到。", sizeid));
            }
            // The name comes from whichever column the size config names as its display field, not
            // from a fixed column.
            return record.GetValue<string>(SizeConfig.DisplayField);
        }



        /// <summary>
        /// 获取尺码列表
        /// </summary> 
        /// <param name="ptypeid">商品ID</param>
        /// <returns></returns>
        public IList GetSizeList(string ptypeid)
        {
            // Builds one HashObject per size id, with keys sizeid and sizename, in the order the
            // group lists them.
            IList list = new HashObjectList() ;
            var groupIds = this.GetProductSizeGroupIds(ptypeid);
            for (int i = 0; i < groupIds.Length; i++)
            {
                // Despite the variable name, these entries are size ids taken from the group's
                // psgsizeidlist.
                var sizeId = groupIds[i].ToString();
                // GetIds keeps empty entries, e.g. "1,,3" gives an empty middle element, which is
                // skipped here.
                if (string.IsNullOrEmpty(sizeId)) continue;
                // Padded to the same five-character form used for size cache keys, e.g. "7"
                // becomes "00007"; GetSizeName throws if no size record matches.
                sizeId = sizeId.PadLeft(5, '0');
                IHashObject hashObject = new HashObject();
                hashObject[STR_SizeidField] = sizeId;
                hashObject[STR_SizenameField] = GetSizeName(sizeId);
                list.Add(hashObject);
            }
            return list;
        }
        /// <summary>
        /// Gives the same output shape as GetSizeList, but the size ids come from the product's own
        /// sizeidlist column instead of its size group.
        /// </summary>
        public IList GetSizeListFromPtype(string ptypeid)
        {
            IList list = new HashObjectList();
            var groupIds = this.GetProductSizeIds(ptypeid);
            for (int i = 0; i < groupIds.Length; i++)
            {
                var sizeId = groupIds[i].ToString();
                if (string.IsNullOrEmpty(sizeId)) continue;
                sizeId = sizeId.PadLeft(5, '0');
                IHashObject hashObject = new HashObject();
                hashObject[STR_SizeidField] = sizeId;
                hashObject[STR_SizenameField] = GetSizeName(sizeId);
                list.Add(hashObject);
            }
            return list;
        }

        /// <summary>
        /// Splits on commas without removing empty entries; a null or empty list is treated as an
        /// error, not as "no sizes".
        /// </summary>
        private string[] GetIds(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                throw new InvalidOperationException("尺码ID组字串不应该能为空。");
            }
            return ids.Split(new char[] { ',' });
        }

    }
}
