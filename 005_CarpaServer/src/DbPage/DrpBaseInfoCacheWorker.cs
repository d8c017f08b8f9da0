/*
 * Builds, on first read, one BaseInfoCacheWorker per dimension type name and exposes their caches
 * and configs as read-only lists. A parallel set is built for the dimension group types, which
 * come from the settings. Each list is created once and reused afterwards, and the worker lists
 * are always built before the cache and config lists that read from them. GetCaches and
 * GetGroupCaches take one row object, split its comma-separated ID fields and look each ID up in
 * the matching cache to produce ID/display pairs. Index 0 of Caches and Configs is the main
 * dimension, so dimension i of the settings reads index i.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.DbPage
{
    /// <summary>
    /// 维度基础信息缓存类
    /// </summary>
    [Serializable]
    class DrpBaseInfoCacheWorker
    {
        #region Const Fields

        /// <summary>
        /// Column name looked up in a group record; when the column is present it replaces the
        /// default offset of 1 that GetGroupCaches gives each DimCache.
        /// </summary>
        private const string STR_OFFSET = "startcol";

        /// <summary>
        /// 当返回基础信息缓存所允许的字段格式时使用
        /// </summary>
        private const string STR_IDField = "IDField";

        /// <summary>
        /// Key under which GetCaches and GetGroupCaches store each record's display value, next to
        /// the ID stored under the IDField key.
        /// </summary>
        private const string STR_DisplayField = "DisplayField";

        #endregion
        #region Fields

        /// <summary>
        /// Supplies the dimension count, the per-dimension field names and the group type names; it
        /// is read on every GetCaches or GetGroupCaches call.
        /// </summary>
        private IDrpDbPagerSettings settings;

        /// <summary>
        /// Order matters: index 0 becomes the main cache, and index i serves dimension i in
        /// GetCaches and GetGroupCaches.
        /// </summary>
        private IList<string> dimensionTypeNames;

        /// <summary>
        /// Both worker lists stay null until the matching property is first read and are never
        /// rebuilt, so later changes to the type name lists are not picked up.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<BaseInfoCacheWorker> typeCacheWorkers;
        private System.Collections.ObjectModel.ReadOnlyCollection<BaseInfoCacheWorker> typeGroupCacheWorkers;

        /// <summary>
        /// Holds worker.Cache of each type worker in typeCacheWorkers order, and configs follows
        /// the same order, so Caches[i] and Configs[i] describe the same type.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoCache> caches;

        private System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoConfig> configs;

        /// <summary>
        /// Group counterparts, built from typeGroupCacheWorkers in the order of
        /// Settings.DimensionGroupTypeNames.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoCache> groupCaches;
        private System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoConfig> groupConfigs;

        /// <summary>
        /// Filled once by DimensionNames and kept as a mutable list; it is wrapped read-only only
        /// when returned.
        /// </summary>
        private IList<string> dimensionNames;

        #endregion

        /// <summary>
        /// Only stores its arguments; no worker or cache is created until one of the lazy
        /// properties is first read.
        /// </summary>
        public DrpBaseInfoCacheWorker(IList<string> dimensionTypeNames, IDrpDbPagerSettings settings)
        {
            this.dimensionTypeNames = dimensionTypeNames;
            this.settings = settings;
        }

        /// <summary>
        /// 获取当前的DRP设置
        /// </summary>
        public IDrpDbPagerSettings Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// 维度基础信息的类型
        /// </summary>
        public IList<string> DimensionTypeNames
        {
            get { return this.dimensionTypeNames; }
        }

        /// <summary>
        /// 维度基础信息分组的类型
        /// </summary>
        public IList<string> DimensionGroupTypeNames
        {
            // Read through Settings on each access rather than stored, so TypeGroupCacheWorkers
            // uses whatever the settings return when it is first built.
            get { return this.Settings.DimensionGroupTypeNames; }
        }

        /// <summary>
        /// 获取维度基础信息缓存的工作类
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<BaseInfoCacheWorker> TypeCacheWorkers
        {
            get
            {
                // Builds one worker per type name on the first read; the recursive call then finds
                // the field set and returns it, so every later read gets the same instance.
                if (typeCacheWorkers == null)
                {
                    IList<BaseInfoCacheWorker> workers = new List<BaseInfoCacheWorker>();

                    foreach (string typeName in this.DimensionTypeNames)
                    {
                        workers.Add(new BaseInfoCacheWorker(typeName));
                    }

                    typeCacheWorkers =
                        new System.Collections.ObjectModel.ReadOnlyCollection<BaseInfoCacheWorker>(workers);

                    return this.TypeCacheWorkers;
                }
                else return typeCacheWorkers;
            } 
        }

        /// <summary>
        /// 获取维度基础信息分组缓存的工作类
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<BaseInfoCacheWorker> TypeGroupCacheWorkers
        {
            get
            {
                // Same lazy pattern as TypeCacheWorkers, driven by the group type names instead.
                if (typeGroupCacheWorkers == null)
                {
                    IList<BaseInfoCacheWorker> workers = new List<BaseInfoCacheWorker>();

                    foreach (string typeName in this.DimensionGroupTypeNames)
                    {
                        workers.Add(new BaseInfoCacheWorker(typeName));
                    }

                    typeGroupCacheWorkers =
                        new System.Collections.ObjectModel.ReadOnlyCollection<BaseInfoCacheWorker>(workers);

                    return this.TypeGroupCacheWorkers;
                }
                else return typeGroupCacheWorkers;
            }
        }

        /// <summary>
        /// 获取维度基础信息的缓存
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoCache> Caches
        {
            get
            {
                // Reading TypeCacheWorkers here forces the workers to exist first, so Caches can
                // be the first property ever read.
                if (caches == null)
                {
                    IList<XWBaseInfoCache> list = new List<XWBaseInfoCache>();

                    foreach (BaseInfoCacheWorker worker in this.TypeCacheWorkers)
                    {
                        list.Add(worker.Cache);
                    }

                    caches = new System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoCache>(list);

                    return this.Caches;
                }
                else return caches;
            }
        }

        /// <summary>
        /// 获取维度基础信息的配置信息
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoConfig> Configs
        {
            get
            {
                if (configs == null)
                {
                    IList<XWBaseInfoConfig> list = new List<XWBaseInfoConfig>();

                    foreach (BaseInfoCacheWorker worker in this.TypeCacheWorkers)
                    {
                        list.Add(worker.Config);
                    }

                    configs = new System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoConfig>(list);

                    return this.Configs;
                }

                else return configs;
            }
        }

        /// <summary>
        /// 获取维度基础信息的分组缓存
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoCache> GroupCaches
        {
            get
            {
                // Built from the group workers; GetGroupCaches indexes this list with i - 1 while
                // it indexes Caches with i.
                if (groupCaches == null)
                {
                    IList<XWBaseInfoCache> list = new List<XWBaseInfoCache>();

                    foreach (BaseInfoCacheWorker worker in this.TypeGroupCacheWorkers)
                    {
                        list.Add(worker.Cache);
                    }

                    groupCaches = new System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoCache>(list);

                    return this.GroupCaches;
                }
                else return groupCaches;
            }
        }

        /// <summary>
        /// 获取维度基础信息的分组配置信息
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoConfig> GroupConfigs
        {
            get
            {
                if (groupConfigs == null)
                {
                    IList<XWBaseInfoConfig> list = new List<XWBaseInfoConfig>();

                    foreach (BaseInfoCacheWorker worker in this.TypeGroupCacheWorkers)
                    {
                        list.Add(worker.Config);
                    }

                    groupConfigs = new System.Collections.ObjectModel.ReadOnlyCollection<XWBaseInfoConfig>(list);

                    return this.GroupConfigs;
                }
                else return groupConfigs;
            }
        }

        /// <summary>
        /// 获取维度基础信息的主维度缓存
        /// </summary>
        public XWBaseInfoCache MainCache
        {
            // Index 0 comes from the first type name; with an empty DimensionTypeNames list this
            // throws ArgumentOutOfRangeException.
            get { return this.Caches[0]; }
        }

        /// <summary>
        /// 获取维度字段的显示名称
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<string> DimensionNames
        {
            get
            {
                if (dimensionNames == null)
                {
                    // The leading empty string shifts the names by one, e.g. configs with display
                    // names "a" and "b" give ["", "a", "b"], so name index k lines up with
                    // Configs[k - 1].
                    dimensionNames = new List<string>();

                    dimensionNames.Add(string.Empty);

                    foreach (XWBaseInfoConfig config in this.Configs)
                    {
                        dimensionNames.Add(config.DisplayName);
                    }
                }

                // A new read-only wrapper over the same cached list is created on every call.
                return new System.Collections.ObjectModel.ReadOnlyCollection<string>(dimensionNames);
            }
        }

        /// <summary>
        /// 获取维度字段的基础信息缓存
        /// </summary>
        public IList<System.Collections.IList> GetCaches(IHashObject ho)
        {
            IList<System.Collections.IList> list = new List<System.Collections.IList>();

            // Dimension also counts the main dimension: with Dimension = 3 the loop runs for i = 1
            // and 2, reading DimensionFields[0] and [1] and Caches[1] and [2], so the result holds
            // Dimension - 1 lists.
            for (int i = 1; i < Settings.Dimension; i++)
            {
                string dimField = ho.GetValue<string>(Settings.DimensionFields[i - 1]);

                // A missing or empty field value ends the whole call with InvalidProgramException,
                // and no partial list is returned.
                if (string.IsNullOrEmpty(dimField))
                    throw new InvalidProgramException();

                XWBaseInfoConfig config = this.Configs[i];

                XWBaseInfoCache cache = this.Caches[i];

                System.Collections.IList baseInfos = new HashObjectList();

                // For example, "3,7" gives two IDs that are looked up exactly as written, without
                // the zero padding GetGroupCaches applies.
                string[] values = dimField.Split(',');

                for (int j = 0; j < values.Length; j++)
                {
                    string id = values[j];

                    IHashObject record = cache.GetRecord(id);

                    IHashObject temp = new HashObject();

                    // The ID comes from config.KeyId, whereas GetGroupCaches reads
                    // config.KeyField.
                    temp[STR_IDField] = record[config.KeyId];

                    temp[STR_DisplayField] = record[config.DisplayField];

                    baseInfos.Add(temp);
                }

                list.Add(baseInfos);
            }

            return list;
        }

        /// <summary>
        /// 返回维度字段的分组缓存
        /// </summary>
        public DimCaches GetGroupCaches(IHashObject ho)
        {
            DimCaches groupCache = new DimCaches();

            // Same range as GetCaches; one DimCache is added per i, so the result also has
            // Dimension - 1 entries.
            for (int i = 1; i < Settings.Dimension; i++)
            {
                DimCache dimCache = new DimCache();

                // The first entry is left empty, which keeps later positions aligned with the
                // lists from GetCaches.
                if (i == 1)
                {
                    //第一个维度字段不存在分组
                    groupCache.Add(dimCache);
                }

                else
                {
                    string dimGroupField = ho.GetValue<string>(Settings.DimensionGroupFields[i - 1]);

                    // Group keys are matched as five-character strings, e.g. "12" becomes "00012";
                    // longer values are left unchanged.
                    dimGroupField = Convert.ToString(dimGroupField).PadLeft(5, '0');

                    // Group caches are indexed with i - 1 while base caches below use i, so
                    // GroupCaches[0] is never read by this method.
                    IHashObject dimGroup = this.GroupCaches[i - 1].GetRecord(dimGroupField);

                    if (dimGroup == null)
                        throw new InvalidOperationException();

                    // The group record holds the comma-separated member IDs of dimension i in the
                    // column named by DimensionGroupIDFields[i - 1].
                    string dimIds = dimGroup.GetValue<string>(Settings.DimensionGroupIDFields[i - 1]);

                    if (string.IsNullOrEmpty(dimIds))
                        throw new InvalidProgramException();

                    //偏移量
                    int startOffset = 1;
                    // The offset is 1 when the group record has no startcol column, 0 when the
                    // column holds DBNull, and otherwise its integer value.
                    if (dimGroup.ContainsKey(STR_OFFSET))
                    {
                        startOffset = dimGroup[STR_OFFSET] == DBNull.Value ? 0 : dimGroup.GetValue<int>(STR_OFFSET);
                    }
                    dimCache.Offset = startOffset;

                    XWBaseInfoConfig config = this.Configs[i];

                    XWBaseInfoCache cache = this.Caches[i];

                    string[] values = dimIds.Split(',');

                    for (int j = 0; j < values.Length; j++)
                    {
                        // Member IDs get the same five-character zero padding, e.g. "5" becomes
                        // "00005", before the lookup in Caches[i].
                        string depotId = Convert.ToString(values[j]).PadLeft(5, '0');

                        IHashObject record = cache.GetRecord(depotId);

                        IHashObject temp = new HashObject();

                        temp[STR_IDField] = record[config.KeyField];

                        temp[STR_DisplayField] = record[config.DisplayField];

                        dimCache.Add(temp);
                    }

                    groupCache.Add(dimCache);
                }
            }

            return groupCache;
        }
    }
}
