/*
 * Turns a long table, with one row per key and distributing value, into a wide one. The result has
 * one row per key, a column per distributing value and show field named dtb{value}_{field}, and
 * dtbtotal_{field} sums. DoBeforeJoin builds the wide table and fills expandInfos, which maps each
 * value and a "DistributingTotal" entry to its column names. _GetColumnPagerTable, AddSummaryItems
 * and ExpandColumn all read that map in one shared order, split into pages of ColumnPagerSize. The
 * sort switch, the preset-key flag and the key list are static, so every instance shares them and
 * each constructor resets them.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CarpaServer.DbPage
{
    /// <summary>
    /// 一个将表格横向显示信息转表格纵向显示的库存账抽象的基类
    /// 
    /// </summary>
    [Serializable]
    public abstract class DistributingDbPagerDataSourceBase : XWDbPagerDataSourceBase, IPagerDataColumnExpand
    {
        /// <summary>
        /// Names of the summary items through which AddSummaryItems reports the column page count
        /// and the count of distributed entries.
        /// </summary>
        const string STR_ExpandColumnCount = "_expandcolumncount";
        const string STR_ColumnPageCount = "_columnpagecount";
        /// <summary>
        /// 默认为PTypeID
        /// </summary>
        string keyField;
        /// <summary>
        /// 默认为KTypeID
        /// </summary>
        string distributingField;
        /// <summary>
        /// 分布的值的基础类型的名称，如仓库则为ktype
        /// </summary>
        string distributingBaseTypeName;
        /// <summary>
        /// 默认为QCQty, InQty, OutQty, QMQty
        /// </summary>
        IList<string> showFields;
        /// <summary>
        /// 数据源查询完成时要隐藏的字段
        /// </summary>
        IList<string> hiddenFields;
        /// <summary>
        /// Show fields whose distributed columns get no sum in the summary row.
        /// </summary>
        IList<string> noSummaryFields;
        /// <summary>
        /// 扩展后的信息
        /// </summary>
        IDictionary<string, IList<string>> expandInfos;
        /// <summary>
        /// 默认为Expand
        /// </summary>
        string distributingExpandColumnName = string.Empty;
        /// <summary>
        /// 设置是否要分页
        /// </summary>
        bool needColumnPager = false;
        /// <summary>
        /// 分列后每页的记录数
        /// </summary>
        int columnPagerSize = 5;
        /// <summary>
        /// 当前显示的分列索引，从第1页开始，1代表第一页
        /// </summary>
        int columnPagerIndex = 1;
        /// <summary>
        /// These three are static: a value set through any instance is seen by all of them. Every
        /// constructor resets them, so settings made before constructing a new instance are lost.
        /// </summary>
        private static bool allowSort;
        private static bool isSetDistributingKeys = false;
        private static IList<string> distributingKeyList;
        /// <summary>
        /// Both lookups are built lazily from distributingBaseTypeName and are not serialized, so
        /// after deserialization they are rebuilt on first access. Once built, they are kept even
        /// if DistributingBaseTypeName changes later.
        /// </summary>
        [NonSerialized]
        private XWBaseInfoConfig distributingBaseInfoConfig;
        [NonSerialized]
        private XWBaseInfoCache distributingInfoCache;
        /// <summary>
        /// 统计的和分布KEY相关的字段的个数，这部分字段不参与统计
        /// 默认为0
        /// </summary>
        int otherFieldsCount = 0;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionString"></param>
        public DistributingDbPagerDataSourceBase(string connectionString)
            : base(connectionString)
        {
            keyField = "ptypeid";
            distributingField = "ktypeid";
            showFields = new List<string>() { };
            distributingExpandColumnName = "DistributingExpand";
            hiddenFields = new List<string>() { };
            noSummaryFields = new List<string>() { };
            // Resets the shared static state, so each new instance starts with sorting on and with
            // distributing keys discovered from the data.
            allowSort = true;
            distributingKeyList = new List<string>() { };
            IsSetDistributingKeys = false;
        }
        /// <summary>
        /// 获取分布表中关键字段的名称
        /// </summary>
        public string KeyField
        {
            get { return keyField; }
            set { keyField = value; }
        }

        /// <summary>
        /// 获取或设置是否指定分布KEY
        /// </summary>
        public static IList<string> DistributingKeys
        {
            get
            {
                return distributingKeyList;
            }
            set
            {
                // A non-empty list switches GetDistributingTable to the preset keys, and an empty
                // list switches it back to discovery. A null value throws when Count is read.
                // Without preset keys, the same static list is refilled with the discovered keys,
                // so the getter reflects the last pivot.
                IsSetDistributingKeys = value.Count > 0;
                distributingKeyList = value;
            }
        }

        /// <summary>
        /// 获取或设置是否指定分布KEY的
        /// </summary>
        public static bool IsSetDistributingKeys
        {
            get
            {
                return isSetDistributingKeys;
            }
            set
            {
                isSetDistributingKeys = value;
            }
        }

        /// <summary>
        /// 要分布的字段的名称
        /// </summary>
        public string DistributingField
        {
            get { return distributingField; }
            set { distributingField = value; }
        }
        /// <summary>
        /// 获取需要参与分布计算的显示的字段
        /// </summary>
        public IList<string> ShowFields
        {
            get { return showFields; }
        }
        /// <summary>
        /// 获取需要参与分布计算的隐藏的字段
        /// </summary>
        public IList<string> HiddenFields
        {
            get { return hiddenFields; }
        }
        /// <summary>
        /// Show fields left out of the summary row (each column of theirs, per distributing key).
        /// </summary>
        public IList<string> NoSummaryFields
        {
            get { return noSummaryFields; }
        }
        /// <summary>
        /// 获取或设置分布的扩展列的自定义名称
        /// </summary>
        public string DistributingExpandColumnName
        {
            get { return distributingExpandColumnName; }
            set { distributingExpandColumnName = value; }
        }

        /// <summary>
        /// 获取或设置分布的值的基础类型的名称
        /// </summary>
        public string DistributingBaseTypeName
        {
            get
            {
                if (string.IsNullOrEmpty(distributingBaseTypeName))
                {
                    return null;
                }
                return distributingBaseTypeName;
            }
            set
            {
                // Only names that XWSettings.FindBaseInfo resolves are kept. Empty or unknown
                // names are stored as null, which makes _GetExpandCaption fall back to the raw key
                // values.
                if (string.IsNullOrEmpty(value))
                {
                    distributingBaseTypeName = null;
                }
                else
                {
                    if (XWSettings.FindBaseInfo(value) != null)
                    {
                        distributingBaseTypeName = value;
                    }
                    else
                    {
                        distributingBaseTypeName = null;
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置整个表格是否需要继续分列显示
        /// </summary>
        public bool NeedColumnPager
        {
            get { return needColumnPager; }
            set { needColumnPager = value; }
          }
        /// <summary>
        /// 获取或设置分列数
        /// </summary>
        public int ColumnPagerSize
        {
            get { return columnPagerSize; }
            set { columnPagerSize = value; }
        }
        /// <summary>
        /// 获取或设置当前显示的分列序号，从1开始
        /// </summary>
        public int ColumnPagerIndex
        {
            get { return columnPagerIndex; }
            set { columnPagerIndex = value; }
        }

        /// <summary>
        /// 获取分布值的基础信息的配置类
        /// </summary>
        XWBaseInfoConfig DistributingBaseInfoConfig
        {
            get
            {
                if (distributingBaseInfoConfig == null)
                {
                    // _GetBaseInfoConfig throws InvalidOperationException for an empty name, so
                    // this is reached safely only when a base type name is set, which is the only
                    // case in which _GetExpandCaption uses it.
                    distributingBaseInfoConfig = _GetBaseInfoConfig(distributingBaseTypeName);
                }
                return distributingBaseInfoConfig;
            }
        }
        /// <summary>
        /// 获取分布值的基础信息的缓存类
        /// </summary>
        XWBaseInfoCache DistributingInfoCache
        {
            get
            {
                if (distributingInfoCache == null)
                {
                    distributingInfoCache = _GetBaseInfoCache(distributingBaseTypeName);
                }
                return distributingInfoCache;
            }
        }
        /// <summary>
        /// 获取或 设置是否需要排序
        /// </summary>
        public bool AllowSort
        {
            // Reads and writes the static sort switch, so it affects every instance.
            // GetPretreatmentTable sorts by key and then by distributing field only while it is
            // true.
            get { return allowSort; }
            set { allowSort = value; }
        }

        /// <summary>
        /// 是否size排序
        /// </summary>
        public bool ISSizeSort { get => ie; set => ie = value; }

        /// <summary>
        /// When true, the three paging walks use expandInfos in its own order. When false, they use
        /// the key-sorted copy from SortExpandField.
        /// </summary>
        bool ie = false;

        /// <summary>
        /// 直接重载，本来应重载DoQuery，但因DoQuery不是公开的类型，所以没法直接重写
        /// </summary>
        /// <returns></returns>
        protected override DataTable GetQueryData()
        {
            // The base result goes through column paging before it is returned.
            DataTable dtSource = base.GetQueryData();
            DataTable dt = _GetColumnPagerTable(dtSource);
            return dt;
        }
        /// <summary>
        /// 本框架下无使用价值，由于门架定义，无法调用，所以不用管它.
        /// </summary>
        /// <param name="dbHelper">忽略</param>
        /// <returns>返回一个空表</returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Returns a table with no columns; subclasses supply the real query by overriding
            // this.
            return new DataTable();
        }
        /// <summary>
        /// 查询前，以自定义分布表的形式查询
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="table">总表</param>
        /// <returns></returns>
        protected override DataTable DoBeforeJoin(DbHelper dbHelper, DataTable table)
        {
            // Pivots the joined table with this instance's key, distributing and show fields,
            // always dropping rows whose distributing value is null, and replaces expandInfos with
            // the new map.
            DataTable dtSource = GetDistributingTable(table, keyField, distributingField, showFields, out expandInfos);
            // Counts the columns that are neither the key nor pivoted. For example: key + 2 other
            // fields + 2 values × 4 show fields + 4 totals = 15 columns, and expandInfos holds 3
            // entries, so 15 − 1 − 4 × 3 = 2.
            otherFieldsCount =dtSource.Columns.Count - 1 - showFields.Count * expandInfos.Count;
            return dtSource;
        }

        private DataTable _GetColumnPagerTable(DataTable dt)
        {
            // Without column paging, the table is returned unchanged.
            if (!needColumnPager)
            {
                return dt;
            }
            if (expandInfos != null)
            {
                int i = -1;
                foreach (KeyValuePair<string, IList<string>> item in ISSizeSort ? expandInfos : SortExpandField())
                {
                    i++;
                    // Entries on the current page are passed over. With a page size of 5 and page
                    // 2, indexes 5–9 give i / 5 = 1 = 2 − 1. For every other entry, a name is
                    // built from the key and each listed name, and that column is removed if the
                    // table has it.
                    if (i / columnPagerSize == columnPagerIndex - 1)
                    {
                        continue;
                    }
                    string distributingKeyValue = item.Key;
                    // The total entry's key becomes "total", the prefix its columns were built
                    // with.
                    if (distributingKeyValue.Equals("DistributingTotal"))
                    {
                        distributingKeyValue = "total";
                    }
                    IList<string> infos = item.Value;
                    foreach (string fieldName in infos)
                    {
                        string columnName = _GetDistributingFieldName(distributingKeyValue, fieldName);
                        if (dt.Columns.Contains(columnName))
                        {
                            dt.Columns.Remove(dt.Columns[columnName]);
                        }
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 获取合计列
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The base items come first, and the distributed items follow them.
            base.AddSummaryItems(items);
            if (expandInfos == null)
            {
                // Before any pivot, one column page is reported, with SummaryKind.First given for
                // the entry count.
                items.Add(STR_ColumnPageCount, 1);
                items.Add(STR_ExpandColumnCount, SummaryKind.First);
            }
            else
            {
                int i = -1;
                foreach (KeyValuePair<string, IList<string>> item in ISSizeSort ? expandInfos : SortExpandField())
                {
                    i++;
                    // Only entries on the current column page are summarised; with paging off,
                    // every entry is.
                    if (!CheckInCurrentPage(i))
                    {
                        continue;
                    }
                    // item.Value holds one column for each show field, in the show fields' order.
                    for (int j = 0; j < item.Value.Count; j++)
                    {
                        // Index j pairs with showFields[j]. A column whose show field is in
                        // NoSummaryFields is left out, and positions beyond showFields are always
                        // added.
                        if (j < showFields.Count && noSummaryFields.Contains(showFields[j]))
                        {
                            continue;
                        }
                        items.Add(item.Value[j]);
                    }
                }
                // The page count is Count / size + 1 in integer division: 12 entries with a size
                // of 5 give 12 / 5 + 1 = 3. A size of 0 throws DivideByZeroException here, even
                // with paging off. The entry count includes the total entry.
                items.Add(STR_ColumnPageCount, expandInfos.Count / columnPagerSize + 1);
                items.Add(STR_ExpandColumnCount, expandInfos.Count);
            }
        }

        private bool CheckInCurrentPage(int columnIndex)
        {
            if (!needColumnPager)
            {
                return true;
            }
            if (GetColumnPageIndex(columnIndex) == columnPagerIndex)
            {
                return true;
            }
            return false;
        }

        private int GetColumnPageIndex(int columnIndex)
        {
            // Pages are 1-based: with a size of 5, indexes 0–4 map to page 1 and 5–9 to page 2.
            return columnIndex / columnPagerSize + 1;
        }

        /// <summary>
        /// 接数据视图控件扩展列的添加
        /// </summary>
        /// <param name="info">数据视图控件的扩展项</param>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            if (expandInfos != null)
            {
                // Each on-page entry adds one caption followed by its column names, one per show
                // field, so captions and data fields stay in step.
                info.Name = distributingExpandColumnName;
                int i = -1;
                // The sorted order decides which entries land on each page here, as it does in
                // _GetColumnPagerTable and AddSummaryItems.
                foreach (KeyValuePair<string, IList<string>> item in ISSizeSort ? expandInfos : SortExpandField())
                {
                    i++;
                    if (!CheckInCurrentPage(i))
                    {
                        continue;
                    }
                    info.Captions.Add(_GetExpandCaption(item.Key));
                    IList<string> fieldNames = item.Value;
                    foreach (string fieldName in fieldNames)
                    {
                        info.DataFields.Add(fieldName);
                    }
                }
            }
        }

        //按照大小排序
        private IDictionary<string, IList<string>> SortExpandField()
        {
            // Bubble sort of the keys by string.CompareTo, which compares by the current culture.
            // The "DistributingTotal" key is sorted along with the others rather than kept last.
            ICollection<string> coll = expandInfos.Keys;
            string[] expandKeys = new string[coll.Count];
            //将信息添加数组中
            coll.CopyTo(expandKeys, 0);
            string temp = string.Empty;
            for (int i = 0; i < expandKeys.Length; i++)
            {
                for (int j = 0; j < expandKeys.Length - i - 1; j++)
                {
                    int compareValue = expandKeys[j].CompareTo(expandKeys[j + 1]);
                    if (compareValue > 0)
                    {
                        temp = expandKeys[j + 1];
                        expandKeys[j + 1] = expandKeys[j];
                        expandKeys[j] = temp;
                    }
                }
            }
            // A new dictionary is filled in sorted key order and returned, leaving expandInfos
            // itself unchanged.
            IDictionary<string, IList<string>> tempExpandInfo = new Dictionary<string, IList<string>>();
            foreach (string key in expandKeys)
            {
                tempExpandInfo[key] = expandInfos[key];
            }
            return tempExpandInfo;
        }

        private string _GetExpandCaption(string distributingKeyValue)
        {
            string caption = distributingKeyValue;
            // Without a base type, the key is its own caption, except for the total entry, which
            // reads 合计.
            if (string.IsNullOrEmpty(DistributingBaseTypeName))
            {
                 if(distributingKeyValue == "DistributingTotal")
                     caption = "合计";
                 else
                     caption = distributingKeyValue;
            }
            else
            {
                // With a base type, the key is looked up in the base info cache. A hit shows the
                // record's display field. A miss shows the key, or, for the total entry, the base
                // type's display name followed by 合计.
                IHashObject baseInfo = DistributingInfoCache.GetRecord(distributingKeyValue);
                if (baseInfo == null)
                {
                    if (distributingKeyValue == "DistributingTotal")
                        caption = string.Format("{0}合计", DistributingBaseInfoConfig.DisplayName);
                    else
                        caption = distributingKeyValue;
                }
                else
                {
                    caption = baseInfo.GetValue<string>(DistributingBaseInfoConfig.DisplayField);
                }
            }
            return caption;
        }

        private XWBaseInfoCache _GetBaseInfoCache(string baseTypeName)
        {
            // The config lookup runs first, so an empty or unknown name throws before the cache is
            // touched; its result is not used further.
            XWBaseInfoConfig config = _GetBaseInfoConfig(baseTypeName);
            XWProfileCache profileCache = XWProfileCache.Current;
            XWBaseInfoCache cache = null;
            cache = profileCache.GetBaseInfoCache(baseTypeName);
            // A missing cache is invalidated and fetched once more. If that also yields null, null
            // is returned.
            if (cache == null)
            {
                profileCache.InvalidateBaseInfoCache(baseTypeName);
                cache = profileCache.GetBaseInfoCache(baseTypeName);
            }
            return cache;
        }

        private XWBaseInfoConfig _GetBaseInfoConfig(string baseTypeName)
        {
            // An empty name and a name that XWSettings cannot find both raise
            // InvalidOperationException.
            if (string.IsNullOrEmpty(baseTypeName))
            {
                throw new InvalidOperationException("基本信息的类型名不能为空。");
            }
            XWBaseInfoConfig config = XWSettings.FindBaseInfo(baseTypeName);
            if (config != null)
            {
                return config;
            }
            throw new InvalidOperationException(string.Format("为{0}的基本信息没有找到。", baseTypeName));
        }

        #region DistributingTable
        /// <summary>
        /// 将一个表按某个列水平分布, 转换为多个列的纵向分布。
        /// S1_QCQty S1_InQty S1_OutQty S1_QMQty S2_QCQty S2_InQty S2_OutQty S2_QMQty
        /// </summary>
        /// <param name="dtSource"> 要转换的表 </param>
        /// <param name="keyField"> 作为主键的字段名 </param>
        /// <param name="distributingField"> 要按哪个字段来转纵向分布 </param>
        /// <param name="showFields"> 要在纵向分布中显示哪些字段的信息 </param>
        /// <param name="expandInfos"> 得到扩展后纵向显示的字段信息的集合 </param>
        /// <returns> 一个纵向分布后的表 </returns>
        public static DataTable GetDistributingTable(DataTable dtSource, string keyField, string distributingField, 
            IList<string> showFields, out IDictionary<string, IList<string>> expandInfos)
        {
            // Same as the six-argument overload with ignoreNull set to true, so rows with a null
            // distributing value are dropped.
            expandInfos = new Dictionary<string, IList<string>>();
            DataTable dtDistributing = GetDistributingTable(dtSource, keyField, distributingField, showFields, true, out expandInfos);
            return dtDistributing;
        }
        /// <summary>
        /// 根据条件，得到系统所规定的格式的纵向分布后的表。[主程序调用]
        /// </summary>
        /// <param name="dtSource">要转换的表</param>
        /// <param name="keyField">作为主键的字段名</param>
        /// <param name="distributingField">要按哪个字段来转纵向分布</param>
        /// <param name="showFields">要在纵向分布中显示哪些字段的信息</param>
        /// <param name="ignoreNull">是否忽略分布的值为空的列</param>
        /// <param name="expandInfos">得到扩展后纵向显示的字段信息的集合</param>
        /// <returns>一个纵向分布后的表</returns>
        public static DataTable GetDistributingTable(DataTable dtSource, string keyField, string distributingField, 
            IList<string> showFields, bool ignoreNull, out IDictionary<string, IList<string>> expandInfos)
        {
            expandInfos = new Dictionary<string, IList<string>>();
            if (dtSource == null)
            {
                // A null source yields an empty table and an empty map, with no validation.
                return new DataTable();
            }
            _CheckDistributingParameters(dtSource, keyField, distributingField, showFields);
            _CheckTableColumn(dtSource, keyField, distributingField, showFields);
            // The working copy is sorted by key and then by distributing value while the static
            // sort switch is on. Grouping below only joins adjacent rows. With sorting off, the
            // input must already keep each key's rows together, or that key yields several output
            // rows.
            dtSource = GetPretreatmentTable(dtSource, keyField, distributingField);
            IList<string> otherFields = GetOtherFields(dtSource, keyField, distributingField, showFields);
            DataTable dtDistributing = _InitDistributingTable(dtSource, keyField, otherFields);
            //多次调用则需要初始化
            if (!isSetDistributingKeys)
            {
                distributingKeyList = new List<string>();
            }
            // Preset keys get their columns up front, in list order, whatever the data holds. A
            // distributing value missing from that list throws ArgumentException when its cell is
            // written, because no such column exists.
            if (isSetDistributingKeys)
            {
                foreach (string ps in distributingKeyList)
                {
                    foreach (string fieldName in showFields)
                    {
                        DataColumn dc = dtSource.Columns[fieldName];
                        dtDistributing.Columns.Add(_GetDistributingFieldName(ps, fieldName), dc.DataType);
                    }
                }
            }
            int startIndex;
            int endIndex;
            // Each pass handles one run of rows with equal key text, starting right after the
            // previous run. GetFieldIndex returns false past the last row, which ends the loop.
            // Example with show field QC: rows (P1,K1,3), (P1,K2,5) and (P2,K1,2) give columns
            // ptypeid, dtbK1_QC, dtbK2_QC and dtbtotal_QC. The output rows are P1 = 3, 5, 8 and P2
            // = 2, null, 2.
            for (int fromIndex = 0; GetFieldIndex(dtSource, keyField, fromIndex, out startIndex, out endIndex); fromIndex = endIndex + 1)
            {
                if (!isSetDistributingKeys)
                {
                    _CheckDistributingColumn(dtSource, startIndex, endIndex, dtDistributing, distributingField, showFields, 
                        ignoreNull, distributingKeyList);
                }
                DataRow drDistributing = GetDistributingNewRow(dtSource, startIndex, endIndex, dtDistributing, keyField, 
                    distributingField, showFields, otherFields, ignoreNull);
                dtDistributing.Rows.Add(drDistributing);
            }
            // Totals are added only after all rows exist, because they sum across the finished
            // per-key columns.
            _AddDistributingTotalColumn(dtSource, dtDistributing, distributingKeyList, showFields);
            // The map lists each key's columns in key-list order and ends with the
            // "DistributingTotal" entry.
            expandInfos = _GetExpandInfo(distributingKeyList, showFields);
            return dtDistributing;
        }

        private static DataRow GetDistributingNewRow(DataTable dtSource, int fromIndex, int toIndex, DataTable dtDistributing, 
            string keyField, string distributingField, IList<string> showFields, IList<string> otherFields, bool ignoreNull)
        {
            DataRow drDistributing = dtDistributing.NewRow();
            // The row is seeded from the run's first row. Each source row then writes its show
            // fields into the columns of its distributing value. Two source rows with the same
            // value in one run overwrite each other rather than add.
            drDistributing = _GetNewDistributingRow(dtSource, dtDistributing, fromIndex, keyField, otherFields);
            for (int i = fromIndex; i <= toIndex; i++)
            {
                DataRow drSource = dtSource.Rows[i];
                object distributingKeyValue = drSource[distributingField];
                // A null value is skipped only when ignoreNull is set. Otherwise DBNull's ToString
                // gives an empty key, which writes to columns such as dtb_QC.
                if (IsNullCell(distributingKeyValue) && ignoreNull)
                {
                    continue;
                }
                string strDistributingKeyValue = distributingKeyValue.ToString();
                _GetDistributingShowFieldsValue(drSource, drDistributing, i, strDistributingKeyValue, showFields);
            }
            return drDistributing;
        }

        private static void _CheckDistributingColumn(DataTable dtSource, int fromIndex, int toIndex, DataTable dtDistributing, 
            string distributingField, IList<string> showFields, bool ignoreNull, IList<string> distributingKeyList)
        {
            for (int i = fromIndex; i <= toIndex; i++)
            {
                DataRow drSource = dtSource.Rows[i];
                object distributingKeyValue = drSource[distributingField];
                // Uses the same null rule as GetDistributingNewRow, so every value written there
                // already has its columns.
                if (IsNullCell(distributingKeyValue) && ignoreNull)
                {
                    continue;
                }
                string strDistributingKeyValue = distributingKeyValue.ToString();
                _CheckDistributingColumn(dtSource, dtDistributing, distributingKeyList, strDistributingKeyValue, showFields);
            }
        }

        private static DataTable GetPretreatmentTable(DataTable dtSource, string keyField, string distributingField)
        {
            // ToTable returns a new table in the view's order; the sort itself is set on the
            // source table's DefaultView.
            DataView dvSource = dtSource.DefaultView;
            if (allowSort)
                dvSource.Sort = string.Format("{0},{1}", keyField, distributingField);
            return dvSource.ToTable();
        }

        private static bool IsNullCell(object o)
        {
            // Both null and DBNull count as empty.
            return o == null || o == System.DBNull.Value;
        }

        private static IDictionary<string, IList<string>> _GetExpandInfo(IList<string> distributingKeyList, IList<string> showFields)
        {
            IDictionary<string, IList<string>> expandInfos = new Dictionary<string, IList<string>>();
            foreach (string ps in distributingKeyList)
            {
                IList<string> fileds = new List<string>();
                foreach (string fieldName in showFields)
                {
                    string psName = fieldName;
                    fileds.Add(_GetDistributingFieldName(ps, psName));
                }
                expandInfos.Add(ps, fileds);
            }
            string key = "DistributingTotal";
            IList<string> infos = new List<string>();
            foreach (string fieldName in showFields)
            {
                string psName = fieldName;
                // The total entry's columns use the fixed key "total", for example dtbtotal_QC.
                infos.Add(_GetDistributingFieldName("total", psName));
            }
            expandInfos.Add(key, infos);
            return expandInfos;
        }

        private static void _AddDistributingTotalColumn(DataTable dtSource, DataTable dtDistributing, IList<string> distributingKeyList, IList<string> showFields)
        {
            foreach (string fieldName in showFields)
            {
                DataColumn dcSource = dtSource.Columns[fieldName];
                // Each total column takes the type of the source show field.
                DataColumn dc = dtDistributing.Columns.Add(_GetDistributingFieldName("total", fieldName), dcSource.DataType);
                // flag is true only during the first key's pass, which sets every row's total to 0
                // before adding. With no keys at all, the totals stay DBNull.
                bool flag = true;
                foreach (string ps in distributingKeyList)
                {
                    string columnName = _GetDistributingFieldName(ps, fieldName);
                    string newColumnName = dc.ColumnName;
                    foreach (DataRow dr in dtDistributing.Rows)
                    {
                        if (flag)
                            dr[newColumnName] = 0;
                        object obj = dr[columnName];
                        // Null, DBNull and empty text add nothing. Other values go through
                        // Convert.ToDecimal, so non-numeric text throws FormatException. For
                        // example, K1 = 3 and K2 = 5 give 0 + 3 + 5 = 8.
                        if (obj != System.DBNull.Value && obj != null && !string.IsNullOrEmpty(obj.ToString()))
                            dr[newColumnName] = (Convert.ToDecimal(dr[newColumnName]) + Convert.ToDecimal(obj));
                    }
                    if (flag)
                        flag = false;
                }
            }
        }

        private static void _GetDistributingShowFieldsValue(DataRow drSource, DataRow drDistributing, int i, string distributingKeyValue, IList<string> showFields)
        {
            foreach (string fieldName in showFields)
            {
                drDistributing[_GetDistributingFieldName(distributingKeyValue, fieldName)] = drSource[fieldName];
            }
        }

        private static DataRow _GetNewDistributingRow(DataTable dtSource, DataTable dtDistributing, int i, string keyField, IList<string> otherFields)
        {
            DataRow drDistributing = dtDistributing.NewRow();
            // The key and all other fields are copied from the run's first row only; differing
            // values in later rows of the run are not used.
            drDistributing[keyField] = dtSource.Rows[i][keyField];
            foreach (string fieldName in otherFields)
            {
                drDistributing[fieldName] = dtSource.Rows[i][fieldName];
            }
            return drDistributing;
        }

        private static void _CheckDistributingColumn(DataTable dtSource, DataTable dtDistributing, IList<string> distributingKeyList, string distributingKeyValue, IList<string> showFields)
        {
            string fieldName;
            DataColumn dc;
            // A new value adds one column per show field and joins the key list, so column order
            // follows first appearance in the data.
            if (!distributingKeyList.Contains(distributingKeyValue))
            {
                foreach (string psShowField in showFields)
                {
                    fieldName = psShowField;
                    dc = dtSource.Columns[fieldName];
                    dtDistributing.Columns.Add(_GetDistributingFieldName(distributingKeyValue, fieldName), dc.DataType);
                }
                distributingKeyList.Add(distributingKeyValue);
            }
            // A value that is already listed but lacks a column for the first show field also gets
            // its columns added.
            if (!dtDistributing.Columns.Contains(string.Format("dtb{0}_{1}", distributingKeyValue, showFields[0])))
            {
                foreach (string psShowField in showFields)
                {
                    fieldName = psShowField;
                    dc = dtSource.Columns[fieldName];
                    dtDistributing.Columns.Add(_GetDistributingFieldName(distributingKeyValue, fieldName), dc.DataType);
                }
            }
        }

        private static string _GetDistributingFieldName(string distributingKeyValue, string fieldName)
        {
            // For example, key K1 and field QCqty give dtbK1_QCqty.
            return string.Format("dtb{0}_{1}", distributingKeyValue, fieldName);
        }

        private static DataTable _InitDistributingTable(DataTable dtSource, string keyField, IList<string> otherFields)
        {
            DataTable dtDistributing = new DataTable();
            DataColumn dc = dtSource.Columns[keyField];
            // Output starts with the key column, followed by the other fields in source column
            // order, all with their source types.
            dtDistributing.Columns.Add(dc.ColumnName, dc.DataType);
            foreach (string psFieldName in otherFields)
            {
                DataColumn dcSource = dtSource.Columns[psFieldName];
                dtDistributing.Columns.Add(dcSource.ColumnName, dcSource.DataType);
            }
            return dtDistributing;
        }
        #endregion

        #region CheckMethod
        /// <summary>
        /// 检验分布参数
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="keyField"></param>
        /// <param name="distributingField"></param>
        /// <param name="showFields"></param>
        private static void _CheckDistributingParameters(DataTable dtSource, string keyField, 
            string distributingField, IList<string> showFields)
        {
            // At least one show field is required, because showFields[0] is read later when
            // columns are checked.
            if (string.IsNullOrEmpty(keyField))
            {
                throw new InvalidOperationException("分布表的关键字段不能为空。");
            }
            if (string.IsNullOrEmpty(distributingField))
            {
                throw new InvalidOperationException("分布表的转分布字段不能为空。");
            }
            if (showFields == null)
            {
                throw new InvalidOperationException("分布的显示字段不能为NULL");
            }
            if (showFields.Count == 0)
            {
                throw new InvalidOperationException("分布表的转分布后显示字段至少需要包含一个。");
            }
        }
        /// <summary>
        /// 检验当前分布类型下表的结构,注意KeyField等冲突
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="keyField"></param>
        /// <param name="distributingField"></param>
        /// <param name="showFields"></param>
        private static void _CheckTableColumn(DataTable dtSource, string keyField, 
            string distributingField, IList<string> showFields)
        {
            IList<string> addedFieldList = new List<string>();
            addedFieldList.Add(keyField);
            addedFieldList.Add(distributingField);
            foreach (string psShowField in showFields)
            {
                addedFieldList.Add(psShowField);
            }
            foreach (string ps in addedFieldList)
            {
                // DataColumnCollection.Contains matches names ignoring case, so a column that
                // differs only in case passes this check.
                if (!dtSource.Columns.Contains(ps))
                {
                    throw new InvalidOperationException(string.Format("数据源表格中不存在“{0}”列，请确认。", ps));
                }
            }
        }
        /// <summary>
        /// 获取显示字段(非重组字段)
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="keyField"></param>
        /// <param name="distributingField"></param>
        /// <param name="showFields"></param>
        /// <returns></returns>
        private static IList<string> GetOtherFields(DataTable dtSource, string keyField, 
            string distributingField, IList<string> showFields)
        {
            IList<string> addedFieldList = new List<string>();
            addedFieldList.Add(keyField);
            addedFieldList.Add(distributingField);
            foreach (string psShowField in showFields)
            {
                addedFieldList.Add(psShowField);
            }
            IList<string> otherFields = new List<string>();
            foreach (DataColumn dc in dtSource.Columns)
            {
                // Everything besides the key, the distributing field and the show fields is
                // carried over unpivoted. This match is case-sensitive.
                if (!addedFieldList.Contains(dc.ColumnName))
                {
                    otherFields.Add(dc.ColumnName);
                }
            }
            return otherFields;
        }
        /// <summary>
        /// 根据给出的DataTable, 及有顺序的已排好序的某列名, 给出nowIndex所指行中该列相同的彼此相邻的索引范围
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="fieldName">索引字段</param>
        /// <param name="nowIndex">已知行的索引</param>
        /// <param name="fromIndex">从该索引开始的字段相同的行</param>
        /// <param name="toIndex">到此索引结束的字段相同的行</param>
        /// <returns>是否含有记录</returns>
        private static bool GetFieldIndex(DataTable dt, string fieldName, int nowIndex, out int fromIndex, out int toIndex)
        {
            // Example with key texts A, A, B: nowIndex 0 returns 0–1, nowIndex 2 returns 2–2, and
            // nowIndex 3 returns false.
            fromIndex = nowIndex;
            toIndex = nowIndex;
            if (!CheckDataTableBoundary(dt, nowIndex))
            {
                return false;
            }
            DataRow dr = dt.Rows[nowIndex];
            fromIndex--;
            // The caller always passes the first row of a run, so this backward scan stops at
            // once.
            while (fromIndex > 0)
            {
                if (CheckFieldSame(dr, dt.Rows[fromIndex], fieldName))
                {
                    fromIndex--;
                }
                else
                {
                    break;
                }
            }
            fromIndex++;
            toIndex++;
            while (toIndex < dt.Rows.Count)
            {
                if (CheckFieldSame(dr, dt.Rows[toIndex], fieldName))
                {
                    toIndex++;
                }
                else
                {
                    break;
                }
            }
            toIndex--;
            return true;
        }

        private static bool CheckDataTableBoundary(DataTable dt, int index)
        {
            if (index < 0)
            {
                return false;
            }
            if (index >= dt.Rows.Count)
            {
                return false;
            }
            return true;
        }

        private static bool CheckFieldSame(DataRow drA, DataRow drB, string fieldName)
        {
            // Values are compared as text, so DBNull and an empty string fall into the same run.
            string fieldValueA = drA[fieldName].ToString();
            string fieldValueB = drB[fieldName].ToString();
            if (fieldValueA.Equals(fieldValueB))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static IList<string> ChangeListToLower(IList<string> list)
        {
            IList<string> newList = new List<string>();
            foreach (string p in list)
            {
                string ps = p.ToLower();
                if (newList.Contains(ps))
                {
                    throw new InvalidOperationException("已经包含名为“" + ps + "”的字段，不能重复添加。");
                }
                newList.Add(ps);
            }
            return newList;
        }
        #endregion
    }

}
