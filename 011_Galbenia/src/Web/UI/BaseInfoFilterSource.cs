/*
 * Builds and pages a filter list of base-info entries taken from a source table's key column.
 * GetBaseInfo groups the table's keys by their leading root-layer prefix. The overload then builds
 * a three-column table (chk, key, name) and resolves each prefix to a display value through the
 * base-info caches. The built table is kept in the session cache under PagerId, so the counting
 * and paging methods share one copy until InvalidateCache drops it. SetQueryParams rewrites every
 * chk cell from the SelectedAll flag, which the constructor starts as false.
 */
namespace Galbenia.Web.UI {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using Galbenia.Web.Script;
    using Galbenia.Web.Script.UI;
    using Galbenia.XiWa.Script;
    using Galbenia.XiWa.Script.Internal;

    [Serializable]
    class BaseInfoFilterSource : PagerDataSource<BaseInfoFilterQueryParams>, IPagerDataSourceGetQueryParams {
        /// <summary>
        /// Excluded from serialization, so only the instance built by the constructor holds the
        /// source rows that GetBaseInfo groups.
        /// </summary>
        [NonSerialized]
        private DataTable table;
        private Galbenia.Web.Script.HashObjectList hasList = new Galbenia.Web.Script.HashObjectList();

        private string typeName;
        private string keyField;
        private int rootLayerIdLength = 5;       // 根层级RootLayerIdLength
        private int layerGrowthLength = 5;         // 层级代码增长度

        public BaseInfoFilterSource(DataTable table, string typename, 
            string keyfiled, int rootLayerIdLength) {
            this.table = table;
            this.typeName = typename;
            this.keyField = keyfiled;
            this.rootLayerIdLength = rootLayerIdLength;

            // 取配置中该类型的根层级长度/层级代码增长长度
            XWBaseInfoConfig config =  XWSettings.FindBaseInfo(typename);

            // A passed length of 0 means no length was given, so the configured root layer length
            // is used instead; layerGrowthLength is always taken from the configuration.
            if (this.rootLayerIdLength == 0) { // 若配置中没有配置或者配置为0，则采用基本信息配置中的长度
                this.rootLayerIdLength = config.RootLayerIdLength;
            }
            
            this.layerGrowthLength = config.LayerGrowthLength;

            // 默认状态下更新筛选条件过滤时需要重新设置全选为False
            this.queryParams.SelectedAll = false;
        }

        /// <summary>
        /// Returns the session-cached table for PagerId, building it with GetBaseInfo and storing
        /// it on first access, so later calls reuse the same rows and their chk values.
        /// </summary>
        private DataTable QueryData {
            get {
                DataTable result = (DataTable)SessionCacheManager.Get(base.PagerId);
                if (result == null) {
                    result = GetBaseInfo();
                    SessionCacheManager.Add(PagerId, result);
                }

                return result;
            }
        }

        /// <summary>
        /// Dropping the session entry makes the next QueryData access rebuild the table from the
        /// source rows.
        /// </summary>
        public override void InvalidateCache() {
            SessionCacheManager.Remove(PagerId);
        }

        public override int GetItemCount() {
            return QueryData.Rows.Count;
        }

        public override object GetItemList(int first, int count) {
            return DbHelper.DataTableToItemList(this.QueryData, first, count);
        }

        // 当条件有变化时，将表里的第一列全设置成为新值
        public override void SetQueryParams(IHashObject queryParams) {
            // The base call updates queryParams first, so the loop below copies the new
            // SelectedAll value; reading QueryData here builds the table if it is not cached yet.
            base.SetQueryParams(queryParams);

            foreach (DataRow row in QueryData.Rows) {
                row["chk"] = this.queryParams.SelectedAll;
            }
        }

        /// <summary>
        /// 按筛选出的索引号处理
        /// </summary>
        private DataTable GetBaseInfo() {
            // Maps each root-layer prefix to the first source key that produced it; later keys
            // with the same prefix are ignored.
            IHashObject indexs = new HashObject();

            // 取配置中该类型的根层级长度/层级代码增长长度
            XWBaseInfoConfig config = XWSettings.FindBaseInfo(this.typeName);
            // Without a configuration for the type no table is built and null is returned.
            if (config == null)
                return null;

            XWBaseInfoCache baseInfoCache = XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, typeName);

            int rllen = this.rootLayerIdLength;
            foreach (DataRow row in table.Rows) {
                string id = string.Empty;
                string keyId = string.Empty;
                keyId = id = row[this.keyField].ToString().Trim();

                if (!string.IsNullOrEmpty(keyId)) {
                    // When the configuration uses key ids, the stored value is a key, so the layer
                    // code is read from the cached record's configured key field before
                    // truncating.
                    if (config.UseKeyId) {
                        id = baseInfoCache.GetRecord(id).GetValue<string>(config.KeyField);
                    }

                    // Example: with rllen 5, id "0000100002" becomes "00001"; an id shorter than
                    // rllen is left whole.
                    if (id.Length >= rllen) {
                        id = id.Substring(0, rllen);                         // 取前rllen长度
                    }

                    // Ids shorter than the growth length are dropped, e.g. "0001" with a growth
                    // length of 5 is never added.
                    if (id.Length >= this.layerGrowthLength) {
                        if (!indexs.ContainsKey(id)) {
                            indexs.Add(id, keyId);
                        }
                    }
                }
            }

            return GetBaseInfo(indexs, config, baseInfoCache);
        }

        /// <summary>
        /// 生成用于筛选的datatable
        /// </summary>
        private DataTable GetBaseInfo(IHashObject indexs, 
            XWBaseInfoConfig baseInfoConfig, XWBaseInfoCache baseInfoCache) {
            // One row is built per prefix, with chk seeded from SelectedAll so a new table matches
            // the current select-all state.
            DataTable table = new DataTable();
            table.Columns.Add("chk", typeof(bool));
            table.Columns.Add(this.keyField, typeof(string));
            table.Columns.Add("name", typeof(object));

            DataRow row;
            object name;
            foreach (KeyValuePair<string, object> kvp in indexs) {
                row = table.NewRow();
                row[this.keyField] = kvp.Key;
                name = kvp.Key;
                if (baseInfoConfig.UseKeyId) {
                    // A prefix missing from the key index triggers one cache refresh before the
                    // lookup, so newly added records can still be named.
                    if (!baseInfoCache.KeyValueIndexs.ContainsKey(kvp.Key)) {
                        baseInfoCache.Refresh();
                    }
                    name = baseInfoCache.KeyValueIndexs.GetValue<string>(kvp.Key);
                }
                // name holds the prefix itself, or its key from the index when key ids are used,
                // and is the value looked up in the display cache.
                row["name"] = GetBaseInfoDisplayField(this.typeName, 
                    baseInfoConfig.DisplayField, name);
                row["chk"] = this.queryParams.SelectedAll;
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// 返回相应类型的基本信息记录指定列的值, 若基本信息没有检测到时，返回null
        /// 只返回一个字段
        /// </summary>
        private object GetBaseInfoDisplayField(string typeName, string displayField, object dataFieldValue) {
            // If the type's cache is absent it is invalidated, after which the code reads it again
            // and expects it to be loaded.
            if (XWProfileCache.Current.GetBaseInfoCache(typeName) == null) {
                XWProfileCache.Current.InvalidateBaseInfoCache(typeName);
            }

            if (dataFieldValue == null) {
                throw new Exception("基本信息返回数据为null");
            }

            // 若没有则会绑定缓存后从缓存中取值
            Hashtable cache = XWProfileCache.Current.GetBaseInfoCache(typeName).BaseInfoCache;
            // Returns the record's displayField value when dataFieldValue is a key in the cache,
            // otherwise null.
            if (cache.ContainsKey(dataFieldValue)) {
                HashObject recvalue = (HashObject)cache[dataFieldValue];
                return recvalue[displayField];
            }

            return null;
        }

        /// <summary>
        /// Explicit interface member that always returns null.
        /// </summary>
        object IPagerDataSourceGetQueryParams.GetQueryParams() {
            return null;
        }
    }
}
