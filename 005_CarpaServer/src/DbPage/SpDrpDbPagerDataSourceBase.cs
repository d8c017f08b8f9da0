/*
 * Abstract base for a paged report data source. Callers first fill field lists through the Add and
 * Clear methods: dimension, assistant key, quantity, total, other, child, expression, intersection
 * and master sort fields. SetQueryParams resets per-query state and reads the sort.
 * InternalDoQuery then loads one page through the base class and runs DoAfterLoad. That pipeline
 * validates the configuration and columns, can pivot rows by a distributing field, and collapses
 * rows to the display dimension, optionally spreading quantities into per-size columns. It then
 * adds expression columns, joins base info, inserts subtotal rows and sorts. While that pipeline
 * runs, isDistributingDone makes TotalFields, OtherFields, IgnoreFields and ExpressionFields
 * return their distributed versions. The explicit interface methods serve client commands, summary
 * rows, column expansion and size lists, all built from state left by the last query.
 */
#region usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
using CarpaClient.SysUtils;

#endregion usings

namespace CarpaServer.DbPage
{
    /// <summary>
    /// DataSource基类抽象类。
    /// </summary>
    [Serializable]
    public abstract class SpDrpDbPagerDataSourceBase : XWSpPagerDataSource,
        IPagerDataState, IPagerDataSourceGridConfig, IPagerDataInternalSummary, IPagerDataColumnExpand, IPagerDataSourceGetSettings, IPagerDataSourceGetQueryState
    {
        #region 静态字段

        /// <summary>
        /// Column that may carry a row's size info list; CheckFirstRowSizeList copies it down from
        /// the nearest earlier row that has one.
        /// </summary>
        private const string STR_SizeInfoListField = "_sizeInfoList";
        /// <summary>
        /// String column appended by GetNewTable only when IsExpand is true.
        /// </summary>
        private const string STR_GroupIDs = "_GroupIDs";
        /// <summary>
        /// Key of the size id inside expand records from GetSizeListbyPtypeid; GetOrderList and
        /// GetIndex read it back.
        /// </summary>
        private const string STR_IDField = "IDField";
        private const string STR_DisplayField = "DisplayField";
        /// <summary>
        /// Object column holding each collapsed row's DimCaches, so GetRowTotalKeys can rebuild
        /// that row's expanded column names when subtotals are summed.
        /// </summary>
        private const string STR_CacheList = "_CacheList";
        /// <summary>
        /// String column filled by SetRowOrder with "{id,id,}" groups; used as a subtotal field, it
        /// also switches GetOrderString to an ascending sort on itself.
        /// </summary>
        private const string STR_CacheOrderList = "_CacheOrderList";
        private const string STR_CacheDisplayList = "_CacheDisplayList";

        private const string STR_Offset = "offset";
        private const string STR_ExpandCount = "expandcount";
        /// <summary>
        /// Written into the _type column of subtotal rows; _type is added without a type, so it is
        /// a string column and the value reads back as "1", which _GetSizeList skips.
        /// </summary>
        private const int INT_TotalRowType = 1;
        private const int INT_SizeRowType = 2;
        /// <summary>
        /// Column added to every non-empty result in DoAfterLoad before SetTotal runs, because
        /// SetTotalRows writes the row type into it.
        /// </summary>
        private const string STR_TypeField = "_type";

        /// <summary>
        /// Summary item keys carrying the distributing group count and the column page count to the
        /// client.
        /// </summary>
        private const string STR_ExpandColumnCount = "_expandcolumncount";
        private const string STR_ColumnPageCount = "_columnpagecount";

        #endregion 静态字段

        #region 字段

        /// <summary>
        /// Number of leading dimension fields shown as key columns; the property setter clears
        /// dimKeyFields when it changes, so the cached key list is rebuilt.
        /// </summary>
        private uint displayDimension;
        private bool isNeedRefresh;

        private bool showTotal;
        private string subtotalField;
        private string defaultSubTotalField;

        /// <summary>
        /// Lazily built by DimKeyFields from the display dimension and assistant keys; set to null
        /// whenever those inputs change through the property or the assistant-key methods.
        /// </summary>
        private ReadOnlyCollection<string> dimKeyFields;
        private string distributingColumn;

        private string distributingField;
        private bool showDistributingTotal;
        private bool isDistributingPrice;

        /// <summary>当前页对应的DataTable，用于ColumnPager，ColumnPager在第二次查询的时候要用。</summary>
        private DataTable currentPageData;

        /// <summary>
        /// Largest count of initialized expanded columns seen on any row in the last GetExpandTable
        /// pass; ExpandColumn emits that many per quantity field in reporting mode.
        /// </summary>
        private int maxSizesCount = 0;

        private readonly IList<string> dimsionFields = new List<string>();
        private readonly IList<string> assistantKeyFields = new List<string>();
        private readonly IList<string> totalFields = new List<string>();
        /// <summary>
        /// When true, the next InternalDoQuery reprocesses currentPageData without querying again,
        /// and the flag drops back to false.
        /// </summary>
        private bool cacheCurrentPageData = false;
        private readonly HashSet<string> childFields = new HashSet<string>();
        /// <summary>
        /// Total row count of the query, taken from the __MAXID__ column of the first row of the
        /// loaded page.
        /// </summary>
        private int itemCount = 0;
        private IList<string> otherFields = new List<string>();
        private readonly IList<string> qtyFields = new List<string>();
        private IList<string> ignoreFields = new List<string>();
        private IList<string> intersectionFields = new List<string>();
        private readonly IDrpDbPagerSettings settings = new DrpDbPagerSettings();
        private IList<string> masterSortFields = new List<string>();

        private IList<DataOrder> tempOrders = new List<DataOrder>();
        private IList<string> distributingKeys = new List<string>();

        /// <summary>
        /// Quantity field to expand name, keyed case-insensitively; its keys are the fields
        /// SetExpandData spreads into per-size columns.
        /// </summary>
        private readonly IDictionary<string, string> qtyExpandDict = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
        /// <summary>
        /// Configured expression fields keyed by target field; distributingExpressionFields is
        /// rebuilt from it on every distribution.
        /// </summary>
        private readonly IDictionary<string, ExpressionField> expressionFields = new Dictionary<string, ExpressionField>();
        private readonly IDictionary<string, ExpressionField> distributingExpressionFields = new Dictionary<string, ExpressionField>();

        /// <summary>
        /// Results of SetDistributingFields, returned by OtherFields, TotalFields and IgnoreFields
        /// while isDistributingDone is true.
        /// </summary>
        private ReadOnlyCollection<string> distributingOtherFields;
        private ReadOnlyCollection<string> distributingTotalFields;
        private ReadOnlyCollection<string> distributingIgnoreFields;

        /// <summary>
        /// True from the end of GetDistributingTable until the end of DoAfterLoad; the field-list
        /// properties switch to distributed lists only inside that window.
        /// </summary>
        private bool isDistributingDone;
        private bool needColumnPager = false;
        /// <summary>
        /// Column paging splits distributing groups into pages of columnPagerSize; with 10, group
        /// indexes 0 to 9 are page 1 and 10 to 19 page 2, and columnPagerIndex is 1-based.
        /// </summary>
        private int columnPagerSize = 10;
        private int columnPagerIndex = 1;
        private int otherFieldsCount = 0;
        private int preColumnPagerIndex = -1;
        private string distributingBaseTypeName;
        private bool needSort;
        private readonly IList<XWBaseInfoJoin> baseInfoJoins = new List<XWBaseInfoJoin>();
        private readonly IList<XWColumnExpressionInfo> columnExpressions = new List<XWColumnExpressionInfo>();
        /// <summary>
        /// Cached summary table built once per query by AddSummaryItems and cleared in
        /// SetQueryParams.
        /// </summary>
        [NonSerialized] private DataTable dtSummary;
        /// <summary>
        /// Last DoAfterLoad output, kept so GetQueryState can list sizes for the products on the
        /// page.
        /// </summary>
        [NonSerialized] private DataTable resultTable;
        private bool ignoreNull;
        [NonSerialized] private readonly IList<string> numberFields = new List<string>();
        private readonly IDictionary<string, object> numberTypeNames = new Dictionary<string, object>();
        [NonSerialized] private DataTable priceTypeTable;
        /// <summary>
        /// Groups produced by the last distribution; AddSummaryItems and ExpandColumn read them to
        /// name and fill the pivoted columns.
        /// </summary>
        private ICollection<DistributingFieldGroup> distributingGroups;
        /// <summary>
        /// Non-serialized lookups rebuilt lazily by their properties after deserialization;
        /// RaiserChange nulls the distributing pair so they reload for a new base type.
        /// </summary>
        [NonSerialized] private XWBaseInfoCache distributingInfoCache;
        [NonSerialized] private XWBaseInfoConfig distributingBaseInfoConfig;
        [NonSerialized] private DrpBaseInfoCacheWorker cacheWorker;
        [NonSerialized] private XWPagerDataSourceHelper pagerHelper;

        private string orderField;
        private bool orderAsc;

        #endregion 字段

        /// <summary>构造函数。</summary>
        /// <param name="connectionString">连接字符串。</param>
        public SpDrpDbPagerDataSourceBase(string connectionString)
            : base(connectionString)
        {
            // Sorting of key fields before grouping is on by default, and subtotals default to the
            // product user-code column.
            needSort = true;
            defaultSubTotalField = "ptypeid_pusercode";
        }

        /// <summary>使船批查询相关参数，设置到配置参数settings里面。</summary>
        /// <param name="queryParams"></param>
        protected virtual void SetDrpPageSettings(object queryParams)
        {
        }

        /// <summary>
        /// Reads the nested QueryParams hash and the module id (0 when absent) from the query
        /// parameters. It builds a wrapper that gets those query values, passing the extension
        /// handler, plus the data procedure name.
        /// </summary>
        protected ReportQueryWrapper GetReportQueryWrapper(bool hasTrait = false, ReportParamExtHandler handler = null)
        {
            IHashObject queryHash = queryParams.GetValue<HashObject>("QueryParams", new HashObject());
            int queryModuleId = queryParams.GetValue<int>("__QueryModuleId__", 0);
            ReportQueryWrapper queryWrapper = new ReportQueryWrapper(queryModuleId, hasTrait);
            queryWrapper.AddQueryParam(queryHash, handler);
            queryWrapper.AddDataProcParam(queryParams.GetValue<string>("__DataProcName__"));
            return queryWrapper;
        }
        protected ReportQueryWrapper GetReportQueryWrapper(string procName, bool hasTrait, ReportParamExtHandler handler)
        {
            return null;
        }

        #region 公共属性

        /// <summary>获取排序的字段名。</summary>
        public string OrderField
        {
            // Private setters: the order is written only by SetOrder, and SetOrders or the
            // UpdateMode state command clear the backing field.
            get { return orderField; }
            private set { orderField = value; }
        }

        /// <summary>获取一个值,说明排序是否为升序。</summary>
        public bool OrderAsc
        {
            get { return orderAsc; }
            private set { orderAsc = value; }
        }

        /// <summary>描述数据应该是如何分布的字段名。</summary>
        public string DistributingField
        {
            get { return distributingField; }
            set
            {
                // Skips the assignment when the value is unchanged; SetDistributingField does the
                // actual write.
                if (distributingField == value) return;
                SetDistributingField(value);
            }
        }

        /// <summary>是否为分布式数据。</summary>
        public bool IsDistributing
        {
            // Distribution is on whenever a distributing field name is set; null or empty turns it
            // off.
            get { return !string.IsNullOrEmpty(distributingField); }
        }

        /// <summary>是否显示分布的总计。</summary>
        public bool ShowDistributingTotal
        {
            get { return showDistributingTotal; }
            set
            {
                if (showDistributingTotal == value) return;
                showDistributingTotal = value;
            }
        }

        /// <summary>是否为价格分布查询，只有在设置的DistributingField有值的情况下才会起作用。</summary>
        public bool IsDistributingPrice
        {
            get { return isDistributingPrice; }
            set
            {
                // Enabling price distribution requires a distributing field first; turning it off
                // is always allowed.
                if (!IsDistributing && value)
                {
                    throw new InvalidOperationException("不能在非分布情况下设置报表为价格分布，如果要设置价格分布，请先设置分页列。");
                }
                isDistributingPrice = value;
            }
        }

        /// <summary>获取或设置要扩展的字段名称。</summary>
        public string DistributingColumn
        {
            get { return distributingColumn; }
            set
            {
                if (distributingColumn == value) return;
                distributingColumn = value;
            }
        }

        /// <summary>获取设置对象。</summary>
        public IDrpDbPagerSettings Settings
        {
            get { return settings; }
        }

        /// <summary>取得维度。</summary>
        public uint Dimension
        {
            get { return settings.Dimension; }
        }
        /// <summary>取得/设置显示维度。</summary>
        public uint DisplayDimension
        {
            get { return displayDimension; }
            private set
            {
                // Clearing dimKeyFields makes the next DimKeyFields read take the new number of
                // leading dimension fields.
                if (displayDimension != value) dimKeyFields = null;
                displayDimension = value;
            }
        }

        public bool NeedColumnPager
        {
            get
            {
                return needColumnPager;
            }
            set
            {
                needColumnPager = value;
            }
        }

        /// <summary>获取一个值,该值表明业务范围模块有没有进行下钻或明细的操作。</summary>
        private bool IsExpand
        {
            // True only for a partial view: with Dimension 3, DisplayDimension 2 gives true, while
            // 0, 1 or 3 give false.
            get { return DisplayDimension != 1 && DisplayDimension != Dimension && DisplayDimension != 0; }
        }

        /// <summary>获取或设置一个值,说明是否显示小计。</summary>
        public bool ShowTotal
        {
            get { return showTotal; }
            set
            {
                if (showTotal == value) return;
                showTotal = value;
            }
        }

        /// <summary>获取或设置小计的字段。</summary>
        public string SubtotalField
        {
            get
            {
                // The cache order column exists only in expanded tables, so outside an expanded
                // view a subtotal on it falls back to the default subtotal field.
                if (!IsExpand && subtotalField == STR_CacheOrderList)
                {
                    return defaultSubTotalField;
                }
                return subtotalField;
            }
            private set
            {
                if (subtotalField == value)
                    return;
                subtotalField = value;
            }
        }

        /// <summary>获取维度字段。</summary>
        public ReadOnlyCollection<string> DimensionFields
        {
            // Wraps the live dimension list, so later AddDimensionField calls show through an
            // already returned collection.
            get { return new ReadOnlyCollection<string>(dimsionFields); }
        }

        /// <summary>获取或设置输出总计字段的列表，如果不是设置则会返回计算过后的分布字段列表。</summary>
        public ReadOnlyCollection<string> TotalFields
        {
            get
            {
                if (isDistributingDone)
                {
                    return distributingTotalFields;
                }
                return new ReadOnlyCollection<string>(totalFields);
            }
        }

        /// <summary>获取或设置输出子表字段的列表，如果不是设置则会返回计算过后的分布字段列表。</summary>
        public ReadOnlyCollection<string> ChildFields
        {
            get
            {
                // Copies the child set into a list, so the result is a snapshot and its order
                // follows the HashSet enumeration.
                return new ReadOnlyCollection<string>(new List<string>(childFields));
            }
        }

        /// <summary>获取或设置说明字段的列表，如果不是设置则会返回计算过后的分布字段列表。</summary>
        protected ReadOnlyCollection<string> OtherFields
        {
            get
            {
                if (isDistributingDone)
                {
                    return distributingOtherFields;
                }
                return new ReadOnlyCollection<string>(otherFields);
            }
        }

        /// <summary>获取或设置忽略的字段的列表，如果不是设置则会返回计算过后的分布字段列表。</summary>
        public ReadOnlyCollection<string> IgnoreFields
        {
            get
            {
                // After distribution, child fields are taken out because they were pivoted into
                // per-group columns; the per-group ignore columns from SetDistributingFields are
                // appended instead.
                if (isDistributingDone)
                {
                    List<string> fields = new List<string>();
                    fields.AddRange(ignoreFields);
                    foreach (string @field in childFields)
                    {
                        if (ignoreFields.Contains(@field)) fields.Remove(@field);
                    }
                    fields.AddRange(distributingIgnoreFields);
                    return new ReadOnlyCollection<string>(fields);
                }
                return new ReadOnlyCollection<string>(ignoreFields);
            }
        }

        /// <summary>获取数量字段的列表。</summary>
        public ReadOnlyCollection<string> QtyFields
        {
            get { return new ReadOnlyCollection<string>(qtyFields); }
        }

        /// <summary>获取数量扩展字段的列表，注意，要清空QtyExpandFields，请到QtyFields里面去清空,因为总计Fields是必须要添加的字段。</summary>
        public ReadOnlyCollection<string> QtyExpandFields
        {
            get
            {
                // Built from the expand dictionary keys; clearing goes through ClearQtyFields,
                // which empties both quantity lists together.
                IList<string> fields = new List<string>();
                foreach (KeyValuePair<string, string> kvp in qtyExpandDict)
                {
                    fields.Add(kvp.Key);
                }
                return new ReadOnlyCollection<string>(fields);
            }
        }

        /// <summary>表达式字段的列表，如果不是设置则会返回计算过后的分布字段列表，设置采用ClearExpressionFields();AddExpressionField(string,string);</summary>
        protected IDictionary<string, ExpressionField> ExpressionFields
        {
            get
            {
                if (isDistributingDone)
                {
                    return distributingExpressionFields;
                }
                return expressionFields;
            }
        }

        /// <summary>设置默认的Qty。</summary>
        public string DefaultQty
        {
            get
            {
                // Throws when no quantity field is configured; otherwise the first quantity field
                // added.
                if (QtyFields.Count <= 0)
                {
                    throw new InvalidProgramException();
                }
                return QtyFields[0];
            }
        }

        /// <summary>获取或设置一个值，该值确定当前是否需要网页进行数据刷新。</summary>
        public bool IsNeedRefresh
        {
            get { return isNeedRefresh; }
            private set
            {
                if (isNeedRefresh == value)
                    return;
                isNeedRefresh = value;
            }
        }

        #endregion 公共属性

        #region 属性

        /// <summary>获取根据XSpPagerDataSource构造而来的PagerHelper实例。</summary>
        protected XWPagerDataSourceHelper PagerHelper
        {
            get
            {
                // Created on first use from the join, number field, column expression and number
                // type collections; the field is non-serialized, so it is rebuilt after
                // deserialization.
                if (pagerHelper == null)
                {
                    pagerHelper = new XWPagerDataSourceHelper(baseInfoJoins, numberFields, columnExpressions, numberTypeNames);
                }
                return pagerHelper;
            }
        }

        internal DrpBaseInfoCacheWorker CacheWorker
        {
            get
            {
                if (cacheWorker == null)
                {
                    // One base info type name per dimension field, resolved through the joins, in
                    // dimension order.
                    IList<string> baseTypeNames = new List<string>();
                    foreach (string @field in DimensionFields)
                    {
                        baseTypeNames.Add(XWBaseInfoTools.GetBaseInfoTypeName(baseInfoJoins, @field));
                    }
                    cacheWorker = new DrpBaseInfoCacheWorker(baseTypeNames, Settings);
                    // Re-reads the property after filling the field, which now takes the else
                    // branch and returns the new worker.
                    return CacheWorker;
                }
                else return cacheWorker;
            }
        }

        public string DistributingBaseTypeName
        {
            get
            {
                // Normalizes an empty stored name to null, so callers test only for null.
                if (string.IsNullOrEmpty(distributingBaseTypeName))
                {
                    return null;
                }
                return distributingBaseTypeName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    distributingBaseTypeName = null;
                }
                else
                {
                    // A name is kept only when XWSettings finds a matching base info; any other
                    // name clears the setting.
                    if (XWSettings.FindBaseInfo(value) != null)
                    {
                        distributingBaseTypeName = value;
                    }
                    else
                    {
                        distributingBaseTypeName = null;
                    }
                }
                // Invalidates the data cache and drops the distributing lookups so captions reload
                // for the new type.
                RaiserChange();
            }
        }

        private XWBaseInfoCache DistributingInfoCache
        {
            get
            {
                if (distributingInfoCache == null)
                {
                    distributingInfoCache = XWBaseInfoTools.GetBaseInfoCache(distributingBaseTypeName);
                }
                return distributingInfoCache;
            }
        }

        private XWBaseInfoConfig DistributingBaseInfoConfig
        {
            get
            {
                if (distributingBaseInfoConfig == null)
                {
                    distributingBaseInfoConfig = XWBaseInfoTools.GetBaseInfoConfig(distributingBaseTypeName);
                }
                return distributingBaseInfoConfig;
            }
        }

        /// <summary>获取/设置是否需要排序。</summary>
        public bool NeedSort
        {
            get { return needSort; }
            set { needSort = value; }
        }

        /// <summary>获取或设置一个值，是否忽略价格分布列中的0值。</summary>
        public bool IgnoreNull
        {
            get { return ignoreNull; }
            set { ignoreNull = value; }
        }

        /// <summary>获取和设置列分页数。</summary>
        public int ColumnPagerIndex
        {
            get
            {
                return columnPagerIndex;
            }
            protected set
            {
                columnPagerIndex = value;
            }
        }

        public IList<string> DistributingKeys
        {
            get { return distributingKeys; }
            set
            {
                if (distributingKeys != value)
                {
                    distributingKeys = value;
                }
            }
        }

        public bool IsSearching { get; set; }
        #endregion 属性

        #region Public Method


        #region 配置方法

        /// <summary>设置价格类型表。使用此方法设置价格类型表后，查询结束之前不允许有执行SetDistributingField。</summary>
        public void SetPriceTypeTable(DataTable table)
        {
            // Kept only until the next SetQueryParams, which resets it to null.
            priceTypeTable = table;
        }

        /// <summary>清空所有的Fields列表。</summary>
        public new void ClearFields()
        {
            // Leaves dimension, assistant key and master sort fields alone. ClearQtyFields runs
            // first, so ClearTotalFields re-adds no quantity fields and the totals end empty.
            ClearQtyFields();
            ClearTotalFields();
            ClearChildFields();
            // Goes through ExpressionFields, so while isDistributingDone is true it empties the
            // distributed dictionary instead of the configured one.
            ClearExpressionFields();
            ClearOtherFields();
            ClearIntersectionFields();
        }

        /// <summary>
        /// 对子表的设置。
        /// <para>设置此属性过后，ShowTotalField=false情况下，会输出一张针对子表的Total表，请参考其他文档。</para>
        /// </summary>
        public new void SetDefaultSubTotalField(string field)
        {
            // Stored lower-cased, and both the default and the current subtotal field are
            // replaced.
            defaultSubTotalField = field.ToLower();
            subtotalField = field.ToLower();
        }

        /// <summary>设置SubtotalField。</summary>
        /// <param name="strPreField">SubTotal字段的前缀。</param>
        /// <param name="field">SubTotal字段。</param>
        public void SetDefaultSubTotalField(string strPreField, string field)
        {
            if (string.IsNullOrEmpty(strPreField))
            {
                SetDefaultSubTotalField(field);
            }
            else
            {
                // With prefix "ptypeid" and field "pusercode" the subtotal field becomes
                // "ptypeid_pusercode".
                SetDefaultSubTotalField(string.Format("{0}_{1}", strPreField, field));
            }
        }

        /// <summary>添加子表字段，这些字段不会被计算，但是会在查询的时候在首行添加得到内容。不建议使用BaseInfo表中的字段名 。</summary>
        /// <param name="field">要添加的子表字段。</param>
        public void AddChildField(string field)
        {
            // Duplicate child fields throw; the HashSet uses default string equality, so names
            // differing only in case are both accepted.
            if (childFields.Contains(field))
            {
                throw new InvalidProgramException(string.Format("字段{0}已经存在。", field));
            }
            childFields.Add(field);
        }

        /// <summary>清空子表字段列表。</summary>
        public void ClearChildFields()
        {
            childFields.Clear();
        }

        /// <summary>添加维度字段。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的维度字段。</param>
        public void AddDimensionField(string field)
        {
            // Order matters: position 0 is the main dimension used for cache lookups, and position
            // i+1 is the field of dimension level i+1 when expanding.
            dimsionFields.Add(field);
        }

        /// <summary>清空维度字段列表。</summary>
        public void ClearDimensionField()
        {
            dimsionFields.Clear();
            dimKeyFields = null;
        }
        /// <summary>添加次关键字段，该字段不参与分组。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的辅助关键字段。</param>
        public void AddAssistantKeyField(string field)
        {
            // Assistant keys are placed right after the first dimension in the key lists, so the
            // cached key list is reset.
            assistantKeyFields.Add(field);
            dimKeyFields = null;
        }

        /// <summary>清空辅助关键字段列表。</summary>
        public void ClearAssistantKeyFields()
        {
            assistantKeyFields.Clear();
            dimKeyFields = null;
        }
        /// <summary>添加数量字段及其扩展字段。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的数量字段。</param>
        /// <param name="qtyExpand">数量扩展。</param>
        public void AddQtyField(string field, string qtyExpand)
        {
            // The case-insensitive dictionary is checked before AddQtyField changes any list, so a
            // duplicate leaves the configuration untouched.
            if (qtyExpandDict.ContainsKey(field))
            {
                throw new InvalidProgramException(string.Format("二次开发错误，数量列{0}已经存在。", field));
            }
            AddQtyField(field);
            qtyExpandDict.Add(field, qtyExpand);
        }

        /// <summary>添加统计数量字段。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的统计数量字段。</param>
        public void AddQtyField(string field)
        {
            // Every quantity field is also a total field, so it is summed when rows are collapsed
            // and in subtotal rows.
            CheckField(field);
            qtyFields.Add(field);
            AddTotalField(field);
        }

        /// <summary>清空统计数量字段列表。</summary>
        public void ClearQtyFields()
        {
            // Removes only the quantity entries from totals, keeping totals that were added on
            // their own.
            foreach (string field in qtyFields)
            {
                totalFields.Remove(field);
            }
            qtyFields.Clear();
            qtyExpandDict.Clear();
        }

        /// <summary>添加总计字段。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的总计字段。</param>
        public void AddTotalField(string field)
        {
            CheckField(field);
            CheckTotalFieldExist(field);
            totalFields.Add(field);
        }

        /// <summary>清空总计字段，如果需要重置，需要调用ClearQtyFields()</summary>
        public void ClearTotalFields()
        {
            // Quantity fields survive this reset because they are always totals.
            totalFields.Clear();
            foreach (string field in qtyFields)
            {
                totalFields.Add(field);
            }
        }

        /// <summary>添加说明字段。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的说明字段。</param>
        public void AddOtherField(string field)
        {
            CheckField(field);
            otherFields.Add(field);
        }

        /// <summary>清空说明字段列表。</summary>
        public void ClearOtherFields()
        {
            otherFields.Clear();
        }

        /// <summary>添加表达式字段。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的表达式字段。</param>
        /// <param name="expression">要添加的表达式字段表达式。</param>
        public void AddExpressionField(string field, string expression)
        {
            if (string.IsNullOrEmpty(field))
            {
                throw new InvalidProgramException("表达式字段名不能为空。");
            }
            if (string.IsNullOrEmpty(expression))
            {
                throw new InvalidProgramException("表达式字段表达式不能为空。");
            }
            DoAddExpressionField(field, expression);
        }
        /// <summary>清空表达式字段列表。</summary>
        public void ClearExpressionFields()
        {
            // Uses the property, so during distribution this clears the distributed dictionary.
            ExpressionFields.Clear();
        }
        /// <summary>添加交集字段。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的次关键字段。</param>
        public void AddIntersectionField(string field)
        {
            CheckField(field);
            intersectionFields.Add(field);
        }
        /// <summary>清空交集字段列表。</summary>
        public void ClearIntersectionFields()
        {
            intersectionFields.Clear();
        }

        /// <summary>添加排序主字段。</summary>
        /// <param name="field">要添加的表达式字段。</param>
        public void AddMasterSortField(string field)
        {
            CheckField(field);
            masterSortFields.Add(field);
        }

        /// <summary>清空排序主字段列表。</summary>
        public void ClearMasterSortField()
        {
            masterSortFields.Clear();
        }

        /// <summary>设置显示的维度。</summary>
        /// <param name="displayDimension">要设置的显示维度。</param>
        public void SetDisplayDimendion(int displayDimension)
        {
            // This goes through the DisplayDimension setter, which resets the cached DimKeyFields.
            DisplayDimension = (uint)displayDimension;
        }

        /// <summary>配置排序。</summary>
        protected void SetOrder(string keyField, string dataField, bool ascending)
        {
            // With key "ptypeid" and data "pusercode" the order field becomes "ptypeid_pusercode";
            // GetSortTable later checks that the part before the first underscore is a column.
            if (string.IsNullOrEmpty(keyField))
            {
                OrderField = dataField;
            }
            else
            {
                OrderField = string.Format("{0}_{1}", keyField, dataField);
            }
            OrderAsc = ascending;
        }

        #endregion 配置方法

        #region ADO.Net

        /// <summary>获取全部数据的行数。</summary>
        protected abstract int GetItemsCount();

        /// <summary>获取某个范围之间的表。</summary>
        /// <param name="first">开始索引。</param>
        /// <param name="count">总共获取的行数。</param>
        public override object GetItemList(int first, int count)
        {
            // A zero-size request returns an empty list without querying.
            if (count == 0) return new HashObjectList();
            return base.GetItemList(first, count);
        }

        /// <summary>查询结果集行数。</summary>
        public override int GetItemCount()
        {
            return itemCount;
        }

        /// <summary>设置查询参数列表。</summary>
        /// <param name="queryParams">查询参数列表。</param>
        public override void SetQueryParams(IHashObject queryParams)
        {
            // Sort comes from the nested QueryParams; only the exact text "ASC" gives ascending,
            // any other value descending. When no sort field is sent the previous order is kept.
            base.SetQueryParams(queryParams);
            IHashObject queryHash = queryParams.GetValue<IHashObject>("QueryParams", new HashObject());
            string sortKeyField = queryHash.GetValue<string>("__SortKeyField__", null);
            string sortField = queryHash.GetValue<string>("__SortField__", null);
            bool sortType = queryHash.GetValue<string>("__SortType__", "") == "ASC";
            if (sortField != null)
            {
                SetOrder(sortKeyField, sortField, sortType);
            }
            // Per-query state is reset so the summary, row count, price table and distributing
            // keys are rebuilt from the new parameters.
            dtSummary = null;

            itemCount = 0;
            priceTypeTable = null;
            distributingKeys.Clear();
        }

        /// <summary>查询Summary表的SQL实现。</summary>
        /// <param name="dbHelper">数据库查询Helper类。</param>
        /// <param name="itemCount">全部数据的行数。</param>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            string[] names = new[] { "returndata", "returnmessage" };
            IHashObject item = new HashObject(names, new object[] { -100, "失败！" });
            itemCount = 10;
            return item;
        }

        /// <param name="dbHelper">数据库查询Helper类。</param>
        /// <param name="table">查询得到的结果集。</param>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        { }

        /// <summary>查询结果集的具体实现。</summary>
        /// <param name="dbHelper">数据库查询Helper类。</param>
        /// <param name="first">开始的行索引。</param>
        /// <param name="count">要查询的行数。</param>
        protected override DataTable InternalDoQuery(DbHelper dbHelper, int first, int count)
        {
            // Normal path queries the page and takes the total count from __MAXID__ of its first
            // row. For example "125" gives 125, while an empty page or unparsable value gives 0.
            if (!cacheCurrentPageData)
            {
                currentPageData = base.InternalDoQuery(dbHelper, first, count);
                if (currentPageData == null || currentPageData.Rows.Count == 0 || !int.TryParse(currentPageData.Rows[0]["__MAXID__"].ToString(), out itemCount))
                    itemCount = 0;
            }
            else
            {
                cacheCurrentPageData = false;
            }

            // Both paths run the post-load pipeline, so a cached page is reprocessed with the
            // current settings.
            DataTable table = DoAfterLoad(currentPageData);
            return table;
        }

        /// <summary>设置排序信息。</summary>
        /// <param name="orders">排序信息。</param>
        public override void SetOrders(DataOrder[] orders)
        {
            // Clearing the order field makes GetSortTable and DoSetTotal keep the base ordering
            // until SetOrder is called again.
            orderField = null;
            base.SetOrders(orders);
        }


        #endregion ADO.Net


        #region 查询后的操作

        /// <summary>更新缓存。</summary>
        public override void InvalidateCache()
        {
            base.InvalidateCache();
        }

        /// <summary>查询结果加载后的处理。</summary>
        /// <param name="table">查询得到的结果集。</param>
        protected virtual DataTable DoAfterLoad(DataTable table)
        {
            // Configuration is validated before the empty check, so a bad expression setup throws
            // even when no data comes back. An empty result is a fresh table without a _type
            // column.
            DoCheckConfig();
            if (table == null || table.Columns.Count == 0 || table.Rows.Count == 0)
            {
                return new DataTable();
            }
            // Pipeline order matters. Ignore fields are taken from raw columns before pivoting,
            // and distribution flips isDistributingDone so later steps see distributed field
            // lists. Collapsing needs sorted or pivoted rows, and _type must exist before SetTotal
            // writes it.
            DoCheckTable(table);
            ignoreFields = GetIgnoreFields(table);
            table = GetDistributingTable(table);
            table = GetExpandTable(table);
            table = GetExpressionTable(table);
            table = JoinBase(table);
            table.Columns.Add(STR_TypeField);
            // Subtotal rows are added only outside reporting mode.
            if (!IsReporting) table = SetTotal(table);
            table = GetSortTable(table);
            // Restores the configured field lists for callers once the page is built.
            isDistributingDone = false;
            resultTable = table;
            return table;
        }
        #endregion

        #endregion Public Method

        #region operation

        private DataTable GetPretreatmentTable(DataTable table)
        {
            // Sorting by master sort fields then display keys puts equal keys next to each other,
            // because GetExpandTable collapses consecutive runs. With master "m" and keys
            // "ptypeid,kid" the sort is "m,ptypeid,kid".
            if (!needSort || DimKeyFields == null || DimKeyFields.Count == 0) return table;
            StringBuilder sbSort = new StringBuilder();
            foreach (string sortField in masterSortFields)
            {
                sbSort.AppendFormat("{0},", sortField);
            }
            foreach (string dimKeyField in DimKeyFields)
            {
                sbSort.AppendFormat("{0},", dimKeyField);
            }
            // Drops the trailing comma left by the loops.
            sbSort.Remove(sbSort.Length - 1, 1);
            return DataTableWorker.GetSortTable(table, sbSort.ToString());
        }

        private DataTable GetExpressionTable(DataTable table)
        {
            if (ExpressionFields.Count == 0)
            {
                return table;
            }
            foreach (KeyValuePair<string, ExpressionField> kvp in ExpressionFields)
            {
                if (!table.Columns.Contains(kvp.Value.Field))
                {
                    // Missing targets become decimal columns; an existing column is turned into a
                    // computed column by assigning the ADO.NET expression.
                    table.Columns.Add(kvp.Value.Field, typeof(decimal));
                }
                table.Columns[kvp.Value.Field].Expression = kvp.Value.Expression;
            }
            return table;
        }

        private DataTable GetDistributingTable(DataTable table)
        {
            // Without a distributing field, only the pre-sort runs; the pivot path gets its order
            // from the worker instead.
            isDistributingDone = false;
            if (!IsDistributing)
            {
                return GetPretreatmentTable(table);
            }
            // Key order is master sort fields, first dimension, assistant keys, then the remaining
            // dimensions; dimensions [p,k], assistant [c], master [m] give [m,p,c,k]. InsertRange
            // at index 1 needs at least one dimension field.
            List<string> keyFields = new List<string>(DimensionFields);
            keyFields.InsertRange(1, assistantKeyFields);
            keyFields.InsertRange(0, masterSortFields);
            // For price distribution, other and total fields become part of the row key and
            // nothing is summed by the worker; isDistributingDone is still false here, so the
            // configured lists are used.
            if (IsDistributingPrice)
            {
                keyFields.AddRange(OtherFields);
                keyFields.AddRange(TotalFields);
            }
            DistributingWorker worker = new DistributingWorker()
                           {
                               Table = table,
                               DistributingField = distributingField,
                               KeyFields = keyFields,
                               ChildFields = childFields,
                               TotalFields = IsDistributingPrice ? null : TotalFields,
                               ShowDistributingTotal = showDistributingTotal,
                               IgnoreNull = ignoreNull
                           };
            worker.SetDistributingKeys(distributingKeys);
            // Caller-supplied distributing keys are used only when there is at least one.
            worker.UseDistributingFields = distributingKeys != null && distributingKeys.Count != 0;
            DataTable newTable = worker.DistributingTable;
            distributingGroups = worker.Groups;


            // Both helpers read the configured lists because the flag is still false; it is set
            // afterwards so the following pipeline steps see the distributed lists.
            SetDistributingFields(worker);
            SetExpressionFields(worker); //必须放在SetDistributingFields之后


            isDistributingDone = true;
            return newTable;
        }
        private DataTable GetFilterTable(DataTable table)
        {
            DataTable newTable = table.Clone();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                string field = DimensionFields[0];
                if (row[field] is DBNull || row[field] == null) continue;
                newTable.Rows.Add(row.ItemArray);
            }
            return newTable;
        }
        
        /// <summary>
        /// Each group maps a source field to its pivoted column. Total sources add the pivoted
        /// column after all configured totals, and other sources replace their original entry.
        /// Sources in the ignore list, the one GetIgnoreFields just stored, go to the distributed
        /// ignore list. Other fields that were not distributed are appended last.
        /// </summary>
        private void SetDistributingFields(DistributingWorker worker)
        {
            List<string> totalFields = new List<string>();
            totalFields.AddRange(this.totalFields);
            List<string> otherFields = new List<string>();
            HashSet<string> fields = new HashSet<string>(OtherFields);
            List<string> ignoreFields = new List<string>();

            //处理参与分布的分布子表子字段
            foreach (DistributingFieldGroup g in worker.Groups)
            {
                foreach (KeyValuePair<string, string> kvp in g.Fields)
                {
                    if (IgnoreCaseUtils.CollectionContain(TotalFields, kvp.Key))
                    {
                        totalFields.Add(kvp.Value);
                    }
                    else if (IgnoreCaseUtils.CollectionContain(OtherFields, kvp.Key))
                    {
                        fields.Remove(kvp.Key);
                        otherFields.Add(kvp.Value);
                    }
                    else if (IgnoreCaseUtils.CollectionContain(IgnoreFields, kvp.Key))
                    {
                        ignoreFields.Add(kvp.Value);
                    }
                }
            }
            otherFields.AddRange(fields);

            distributingTotalFields = new ReadOnlyCollection<string>(totalFields);
            distributingOtherFields = new ReadOnlyCollection<string>(otherFields);
            distributingIgnoreFields = new ReadOnlyCollection<string>(ignoreFields);
        }

        //处理表达式字段
        private void SetExpressionFields(DistributingWorker worker)
        {
            // Rebuilt on every distribution so expressions for groups from an earlier page do not
            // remain.
            distributingExpressionFields.Clear();
            if (expressionFields.Count == 0) { }
            else
            {
                foreach (KeyValuePair<string, ExpressionField> kvp in expressionFields)
                {
                    // Expressions whose target is not a child field are copied unchanged. Pivoted
                    // targets get one copy per non-total group, keyed by the generated field name;
                    // a repeated name makes Dictionary.Add throw.
                    if (!IgnoreCaseUtils.CollectionContain(ChildFields, kvp.Value.Field))
                    {
                        distributingExpressionFields.Add(kvp.Key, kvp.Value);
                    }
                    else
                    {
                        foreach (DistributingFieldGroup g in worker.Groups)
                        {
                            if (g.IsTotalGroup) continue;
                            //多分组就会有多个表达式
                            ExpressionField expressionField = kvp.Value.Create(g);
                            distributingExpressionFields.Add(expressionField.Field, expressionField);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every raw column not named by a configured list, compared case-insensitively, is
        /// ignored; child and expression fields are not in that list, so they start out as ignored
        /// columns.
        /// </summary>
        private IList<string> GetIgnoreFields(DataTable table)
        {
            List<string> fields = new List<string>();
            fields.AddRange(DimensionFields);
            fields.AddRange(assistantKeyFields);
            fields.AddRange(qtyFields);
            fields.AddRange(totalFields);
            fields.AddRange(otherFields);
            fields.AddRange(intersectionFields);
            if (IsDistributing)
            {
                fields.Add(distributingField);
            }
            IList<string> ignores = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                bool find = false;
                foreach (string field in fields)
                {
                    if (string.Compare(column.ColumnName, field, true) == 0)
                    {
                        find = true;
                        break;
                    }
                }
                if (!find)
                {
                    ignores.Add(column.ColumnName);
                }
            }
            return ignores;
        }


        #endregion operation

        #region interface method

        /// <summary>
        /// Client state commands; unknown commands are ignored.
        /// </summary>
        void IPagerDataState.SetState(object state)
        {
            IHashObject dictState = (IHashObject)state;
            string command = dictState.GetValue<string>("Command");
            object data = dictState.GetValue<object>("Data");
            switch (command)
            {
                case "UpdateMode":
                    //设置为批次，后续数据的字段都会同步更新
                    DisplayDimension = Convert.ToUInt32(data);
                    orderField = null; //还原到默认的SQL排序
                    break;

                case "UpdateShowTotalMode":
                    ShowTotal = (bool)data;
                    SubtotalField = dictState.GetValue<string>("Field");
                    // Written to the field, not the property, so dimKeyFields is not cleared here;
                    // the key is read exactly as spelled.
                    displayDimension = dictState.GetValue<uint>("DisplayDimesion");
                    break;

                case "UpdateJoins":
                    // Both update commands change the helper's configuration and invalidate the
                    // cache so the next request reloads.
                    PagerHelper.UpdateJoins(data);
                    InvalidateCache();
                    break;

                case "UpdateExpressions":
                    PagerHelper.UpdateExpressions(data);
                    InvalidateCache();
                    break;
            }
        }

        void IPagerDataInternalSummary.AddSummaryItems(SummaryItemCollection items)
        {
            base.AddSummaryItems(items);
            IHashObject queryHash = queryParams.GetValue<HashObject>("QueryParams", new HashObject());

            string ddistfield = DistributingField;
            // The summary is built once per query from GetSummary and kept until SetQueryParams
            // clears it.
            if (dtSummary == null)
            {
                dtSummary = GetSummary();
                if (ShowDistributingTotal)
                {
                    IHashObject queryParams1 = queryParams.GetValue<IHashObject>("QueryParams", new HashObject());
                    // Comma-wrapped list of child fields to total; ddistdetailfield "qty,amount"
                    // gives ",qty,amount,". An empty setting yields ",," and totals every child
                    // field.
                    string ddistdetailfields = "," + queryParams1.GetValue<string>("ddistdetailfield", "").ToLower() + ",";

                    DataRow row = dtSummary.NewRow();
                    row[DistributingField] = "total";
                    foreach (string childField in childFields)
                    {
                        // A child field is skipped when a list was given and the field is not in
                        // it; "Price" is looked up as ",price,".
                        if (!ddistdetailfields.Equals(",,") && !ddistdetailfields.Contains("," + childField.ToLower() + ","))
                        {
                            continue;
                        }
                        decimal sum = 0;
                        decimal val = 0;
                        foreach (DataRow r in dtSummary.Rows)
                        {
                            // Values that do not parse as decimal, such as DBNull, are left out of
                            // the sum.
                            if (decimal.TryParse(r[childField].ToString(), out val))
                            {
                                sum += val;
                            }
                        }
                        row[childField] = sum;
                    }
                    dtSummary.Rows.Add(row);
                }
            }

            if (String.IsNullOrEmpty(ddistfield))
            {

                // Without a distributing field, every cell of the summary table is added as an
                // item under its column name.
                foreach (DataColumn col in dtSummary.Columns)
                {
                    foreach (DataRow dr in dtSummary.Rows)
                    {
                        ICollection<string> totals;
                        if (this.IsDistributing)
                        {
                            totals = this.totalFields;
                            totals = this.distributingTotalFields;
                        }
                        object o = dr[col.ColumnName];
                        items.Add(col.ColumnName, o);

                    }
                }

            }
            IDictionary<string, IHashObject> summaryDict;
            if (ddistfield != null)
            {
                summaryDict = GetSummaryDict(ddistfield, dtSummary);
                // Once the summary is keyed by group, nothing more is added unless distribution is
                // active.
                if (!IsDistributing) return;
                if (distributingGroups == null)
                {
                    // Before any distribution ran there are no groups, so one column page is
                    // reported.
                    items.Add(STR_ColumnPageCount, 1);
                    items.Add(STR_ExpandColumnCount, SummaryKind.Last);
                }
                else
                {
                    //设置分布后的子表的汇总行数据，以分布后的字段名作为key进行汇总
                    int columnIndex = -1;
                    foreach (DistributingFieldGroup group in distributingGroups)
                    {
                        // The running column index advances only for groups present in the
                        // summary, so it counts summarized groups when paging.
                        if (!summaryDict.ContainsKey(group.Key)) continue;
                        if (needColumnPager)
                        {
                            columnIndex++;
                            if (!CheckInCurrentPage(columnIndex))
                            {
                                continue;
                            }
                        }
                        IHashObject item = summaryDict[group.Key];
                        // Summary values are re-keyed from source field names to the group's
                        // pivoted column names.
                        foreach (KeyValuePair<string, string> kvp in group.Fields)
                        {
                            if (item.ContainsKey(kvp.Key))
                            {
                                items.Add(kvp.Value, item[kvp.Key]);
                            }
                        }
                    }
                    // Page count is integer division plus one: 25 groups with page size 10 give 3.
                    items.Add(STR_ColumnPageCount, (distributingGroups.Count / columnPagerSize) + 1);
                    items.Add(STR_ExpandColumnCount, distributingGroups.Count);
                }
            }
        }

        /// <summary>
        /// One entry per summary row keyed by the text of its distributing value, holding the other
        /// columns. A repeated value makes Dictionary.Add throw, and DBNull becomes the empty key.
        /// </summary>
        private IDictionary<string, IHashObject> GetSummaryDict(string ddistfield, DataTable dt)
        {
            IDictionary<string, IHashObject> summaryDict = new Dictionary<string, IHashObject>();
            foreach (DataRow row in dt.Rows)
            {
                string groupName = row[ddistfield].ToString();
                IHashObject o = new HashObject();
                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName == ddistfield) continue;
                    o[col.ColumnName] = row[col.ColumnName];
                }
                summaryDict.Add(groupName, o);
            }
            return summaryDict;
        }
        private bool CheckInCurrentPage(int columnIndex)
        {
            // Without column paging every group counts as visible.
            if (!needColumnPager)
            {
                return true;
            }
            else if (GetColumnPageIndex(columnIndex) == columnPagerIndex)
            {
                return true;
            }
            else
                return false;
        }
        private int GetColumnPageIndex(int columnIndex)
        {
            // Integer division maps to 1-based pages: with size 10, index 0 and 9 give 1 and index
            // 10 gives 2.
            return columnIndex / columnPagerSize + 1;
        }
        void IPagerDataSourceGridConfig.DoGridConfig(IHashObject gridInfo, GridConfigData gridConfig)
        {
            // The grid's display dimension goes through the property, which resets the cached key
            // list.
            DisplayDimension = gridInfo.GetValue<uint>("DisplayDimension");
            ShowTotal = gridInfo.GetValue<bool>("ShowTotal");
            PagerHelper.SetGridConfig(gridInfo, gridConfig);
        }

        object IPagerDataSourceGetSettings.GetSettings()
        {
            IHashObject expandObj = new HashObject();
            expandObj["Dimension"] = Dimension;
            expandObj["DimensionFields"] = DimensionFields;
            expandObj["Expands"] = qtyExpandDict;
            return expandObj;
        }

        #region 取得表尺码列

        /// <summary>
        /// Builds a product id to size names map for non-subtotal rows of the last result. Rows
        /// whose _type is "1" are subtotals and are skipped. It returns an empty map when no result
        /// exists or the result has no ptypeid column.
        /// </summary>
        private IDictionary<string, IList<string>> _GetSizeList()
        {
            IDictionary<string, IList<string>> retSizeInfoList = new Dictionary<string, IList<string>>();
            if (resultTable == null)
                return retSizeInfoList;
            if (resultTable.Columns.Contains("ptypeid") == false)
                return retSizeInfoList;
            foreach (DataRow row in resultTable.Rows)
            {
                string rowType = row[STR_TypeField] as string;
                if (string.IsNullOrEmpty(rowType) == false && rowType.Equals("1"))
                {
                    continue;
                }
                string ptypeid = row["ptypeid"] as string;
                if (retSizeInfoList.ContainsKey(ptypeid) == false)
                    retSizeInfoList.Add(ptypeid, _GetSizeListbyPtypeid(ptypeid));
            }
            return retSizeInfoList;
        }

        private IList<string> _GetSizeListbyPtypeid(string ptypeid)
        {
            XWProfileCache cache = XWProfileCache.Current;
            XWBaseInfoCache ptypeCache = null;
            XWBaseInfoCache sizeCahce = null;
            string strBaseTypeName1 = "ptype";
            string strBaseTypeName2 = "pstype";
            // When a cache is missing it is invalidated and fetched again once before use.
            ptypeCache = cache.GetBaseInfoCache(strBaseTypeName1);
            sizeCahce = cache.GetBaseInfoCache(strBaseTypeName2);
            if (ptypeCache == null)
            {
                cache.InvalidateBaseInfoCache(strBaseTypeName1);
                ptypeCache = cache.GetBaseInfoCache(strBaseTypeName1);
            }
            if (sizeCahce == null)
            {
                cache.InvalidateBaseInfoCache(strBaseTypeName2);
                sizeCahce = cache.GetBaseInfoCache(strBaseTypeName2);
            }
            IList<string> retList = new List<string>();
            IHashObject ptypeRecord = ptypeCache.GetRecord(ptypeid);
            // An unknown product yields an empty size list.
            if (ptypeRecord == null) return retList;
            string sizeidList = ptypeRecord.GetValue<string>("sizeidlist");
            string[] sortSizeidArr = SortSizes(sizeidList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (string sizeid in sortSizeidArr)
            {
                // Size ids are left-padded to five characters: "12" becomes "0000012", and Right
                // keeps "00012", which is the key form used in the size cache.
                string sizeidKey = string.Format("00000{0}", sizeid);
                IHashObject sizeRecord = sizeCahce.GetRecord(AppUtils.Right(sizeidKey, 5));

                if (sizeRecord == null) continue;
                retList.Add(sizeRecord.GetValue<string>("psfullname", ""));
            }
            return retList;
        }

        /// <summary>
        /// Same lookup as _GetSizeListbyPtypeid but returns records with the padded id under
        /// IDField and the name under DisplayField. SetExpandData turns them into the size level
        /// cache.
        /// </summary>
        private IList GetSizeListbyPtypeid(string ptypeid)
        {
            XWProfileCache cache = XWProfileCache.Current;
            XWBaseInfoCache ptypeCache = null;
            XWBaseInfoCache sizeCahce = null;
            string strBaseTypeName1 = "ptype";
            string strBaseTypeName2 = "pstype";
            ptypeCache = cache.GetBaseInfoCache(strBaseTypeName1);
            sizeCahce = cache.GetBaseInfoCache(strBaseTypeName2);
            if (ptypeCache == null)
            {
                cache.InvalidateBaseInfoCache(strBaseTypeName1);
                ptypeCache = cache.GetBaseInfoCache(strBaseTypeName1);
            }
            if (sizeCahce == null)
            {
                cache.InvalidateBaseInfoCache(strBaseTypeName2);
                sizeCahce = cache.GetBaseInfoCache(strBaseTypeName2);
            }
            IHashObject ptypeRecord = ptypeCache.GetRecord(ptypeid);
            string sizeidList = ptypeRecord.GetValue<string>("sizeidlist");
            string[] sortSizeidArr = SortSizes(sizeidList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

            IList retList = new ArrayList();
            foreach (string sizeid in sortSizeidArr)
            {
                string sizeidKey = AppUtils.Right(string.Format("00000{0}", sizeid), 5);
                IHashObject sizeRecord = sizeCahce.GetRecord(sizeidKey);
                if (sizeRecord == null) continue;

                IHashObject expandRecord = new HashObject();
                expandRecord.Add(STR_IDField, sizeidKey);
                expandRecord.Add(STR_DisplayField, sizeRecord.GetValue<string>("psfullname", ""));

                retList.Add(expandRecord);
            }
            return retList;
        }

        /// <summary>
        /// Returns the product's size ids in the Size table's Order column order. Input " 3" and
        /// "1" with table order 1,2,3 gives ["1","3"]; ids absent from the table are dropped, and a
        /// repeated input id appears once per match.
        /// </summary>
        private string[] SortSizes(string[] sizeArray)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sqlQuery = "SELECT sizeid FROM Size ORDER BY [Order]";
                IHashObjectList hol = dbHelper.Select(sqlQuery);
                int sizeArrayLen = sizeArray.Length;
                StringBuilder sb = new StringBuilder();
                foreach (IHashObject h in hol)
                {
                    string size = h.GetValue<string>("sizeid", "");
                    if (string.IsNullOrEmpty(size)) continue;
                    for (int i = 0; i < sizeArrayLen; i++)
                    {
                        if (size.Equals(sizeArray[i].Trim())) sb.Append(size + ",");
                    }
                }
                return sb.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        #endregion

        void IPagerDataColumnExpand.ExpandColumn(ColumnExpandInfo info)
        {
            // In reporting mode at display dimension 2, each quantity expand field gets
            // maxSizesCount columns named by _GetExpandFieldName. Name ends as the last field
            // processed.
            if (IsReporting && displayDimension == 2)
            {
                foreach (string name in qtyExpandDict.Keys)
                {
                    info.Name = name;
                    for (int i = 0; i < maxSizesCount; i++)
                    {
                        info.Captions.Add(_GetExpandFieldName(name, i));
                        info.DataFields.Add(_GetExpandFieldName(name, i));
                    }
                }
            }
            else
            {
                // Without groups from a distribution, only the caption of the distributing column
                // is set.
                if (!IsDistributing || distributingGroups == null)
                {
                    if (!string.IsNullOrEmpty(distributingColumn))
                    {
                        info.Name = distributingColumn;
                    }
                    return;
                }
                info.Name = distributingColumn;
                string value;
                // One caption per group, with the fixed total caption for the total group,
                // followed by all of that group's pivoted data fields.
                foreach (DistributingFieldGroup group in distributingGroups)
                {
                    value = GetExpandCaption(group.Key);
                    if (group.IsTotalGroup)
                    {
                        value = "总计";
                    }
                    info.Captions.Add(value);
                    foreach (KeyValuePair<string, string> kvp in group.Fields)
                    {
                        info.DataFields.Add(kvp.Value);
                    }
                }
            }
        }
        private static string _GetExpandFieldName(string expandName, int index)
        {
            // Name "qty" and index 2 give "_qty_2".
            return string.Format("_{0}_{1}", expandName, index);
        }
        object IPagerDataSourceGetQueryState.GetQueryState()
        {
            IHashObject stateObj = new HashObject();
            stateObj["Expands"] = qtyExpandDict;
            stateObj["PtypeSizeList"] = _GetSizeList();
            return stateObj;
        }

        #endregion interface method

        #region Private Method

        private DataTable GetSortTable(DataTable table)
        {
            // Skipped when subtotals are shown, because DoSetTotal already ordered the rows, or
            // when no order is set.
            if (showTotal || string.IsNullOrEmpty(OrderField))
                return table;

            // Only the part before the first underscore must be a column: "ptypeid_pusercode" is
            // checked as "ptypeid", and the full name is used in the sort.
            if (!table.Columns.Contains(OrderField.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0])) return table;
            string sort = string.Format("{0} {1}", OrderField, OrderAsc ? "Asc" : "Desc");
            DataTable dataTable = DataTableWorker.GetSortTable(table, sort);
            return dataTable;
        }

        private void RaiserChange()
        {
            InvalidateCache();
            distributingBaseInfoConfig = null;
            distributingInfoCache = null;
        }

        private string GetExpandCaption(string distributingKeyValue)
        {
            string value = distributingKeyValue;
            if (string.IsNullOrEmpty(DistributingBaseTypeName))
            {
                value = distributingKeyValue;
            }
            else
            {
                // A key without a base record keeps its raw text. The exception is
                // "DistributingTotal", which gets the base type's display name plus the total
                // suffix.
                IHashObject o = DistributingInfoCache.GetRecord(distributingKeyValue);
                if (o == null)
                {
                    if (distributingKeyValue == "DistributingTotal") value = string.Format("{0}合计", DistributingBaseInfoConfig.DisplayName);
                    else value = distributingKeyValue;
                }
                else
                {
                    value = o.GetValue<string>(DistributingBaseInfoConfig.DisplayField);
                }

            }
            return value;
        }

        /// <summary>添加表达式字段。 推荐使用BaseInfo表中的字段名。</summary>
        /// <param name="field">要添加的表达式字段。</param>
        /// <param name="expression">要添加的表达式字段表达式。</param>
        protected void DoAddExpressionField(string field, string expression)
        {
            // Only a single product of two operands is accepted: "qty*price" passes, while "a*b*c"
            // or "a+b" throw.
            string[] splits = expression.Split('*');
            if (splits.Length != 2)
            {
                throw new InvalidOperationException("暂时不支持此表达式类型。");
            }
            ExpressionField expressionField = new ExpressionField(field, expression);
            // The target may not be one of its own operands; a repeated target name makes
            // Dictionary.Add throw.
            if (IgnoreCaseUtils.CollectionContain(expressionField.Fields, expressionField.Field))
            {
                throw new InvalidOperationException("表达式字段中不能包含当前表达式字段。");
            }
            expressionFields.Add(field, expressionField);
        }
        private void CheckFirstRowSizeList(DataTable dt, int index)
        {
            int oriIndex = index;
            if (dt.Columns.Contains(STR_SizeInfoListField) == false)
                return;
            if (index <= 0)
                return;
            // Walks back from the given row to the nearest row with size info, stopping at row 0.
            // With rows 5 and 4 empty and row 3 set, index 5 receives row 3's value; reaching 0
            // copies row 0 whatever it holds.
            while (index > 0)
            {
                DataRow preRow = dt.Rows[index];
                object val = preRow[STR_SizeInfoListField];
                if (val == null || val == DBNull.Value)
                {
                    index--;
                    continue;
                }
                else
                    break;
            }
            dt.Rows[oriIndex][STR_SizeInfoListField] = dt.Rows[index][STR_SizeInfoListField];
        }

        private void SetDistributingField(string field)
        {
            distributingField = field;
        }

        private string GetOrderString()
        {
            // Subtotalling on the cache order column always sorts ascending on it; otherwise the
            // configured order is used, or none.
            if (SubtotalField == STR_CacheOrderList)
            {
                return string.Format("{0} Asc", STR_CacheOrderList);
            }
            else if (string.IsNullOrEmpty(OrderField)) return string.Empty;
            return string.Format("{0} {1}", OrderField, OrderAsc ? "Asc" : "Desc");
        }

        private void DoCheckConfig()
        {
            DoCheckExpressionFields();
        }

        private void DoCheckExpressionFields()
        {
            // Only checked when distributing, because only then are child fields pivoted into
            // per-group columns.
            if (!IsDistributing) return;
            foreach (KeyValuePair<string, ExpressionField> kvp in ExpressionFields)
            {
                // An expression whose operands are found among the child fields must target a
                // child field too, so SetExpressionFields creates one copy per group.
                if (IgnoreCaseUtils.CollectionContain(ChildFields, kvp.Value.Fields) && !IgnoreCaseUtils.CollectionContain(ChildFields, kvp.Value.Field))
                {
                    throw new InvalidProgramException("当表达式的组成字段参与分布时，表达式字段必须也加入分布。");
                }
            }
        }

        /// <summary>
        /// Throws when a configured key, quantity, total, distributing or child field is missing
        /// from the loaded table. Other, expression, intersection and master sort fields are not
        /// checked here.
        /// </summary>
        private void DoCheckTable(DataTable table)
        {
            if (table == null) return;
            List<string> fields = new List<string>();

            foreach (string field in DimensionFields)
            {
                fields.Add(field);
            }
            foreach (string field in assistantKeyFields)
            {
                fields.Add(field);
            }
            foreach (string field in qtyFields)
            {
                fields.Add(field);
            }
            foreach (string field in TotalFields)
            {
                fields.Add(field);
            }
            if (IsDistributing)
            {
                fields.Add(distributingField);
                foreach (string field in childFields)
                {
                    fields.Add(field);
                }
            }

            foreach (string field in fields)
            {
                if (!table.Columns.Contains(field))
                {
                    throw new InvalidProgramException(string.Format("二次开发错误，数据源中不存在列名为{0}的列，请确认。", field));
                }
            }
        }

        private DataTable GetExpandTable(DataTable table)
        {
            if (table == null || table.Columns.Count == 0)
            {
                return new DataTable();
            }
            // At full display dimension, rows are returned as loaded without collapsing.
            if (displayDimension == Dimension) return table;

            DataTable newTable = GetNewTable(table);
            int beginIndex = 0;
            int endIndex = 0;
            List<string> masterKeys = new List<string>();
            masterKeys.AddRange(masterSortFields);
            // Rows are grouped by master sort, display key and other fields; each consecutive run
            // becomes one output row.
            masterKeys.AddRange(DimKeyFields);
            masterKeys.AddRange(OtherFields);
            // Reset per page so ExpandColumn reflects only the current rows.
            maxSizesCount = 0;
            while (DataTableWorker.TryGetIndex(table, masterKeys, beginIndex, out beginIndex, out endIndex))
            {
                DataTable subTable = DataTableWorker.GetSubTable(table, beginIndex, endIndex);
                DataRow drNew = newTable.NewRow();
                SetDataRow(drNew, subTable);
                if (IsExpand)
                {
                    SetExpandData(drNew, subTable);
                }

                newTable.Rows.Add(drNew);

                beginIndex = endIndex + 1;
            }
            return newTable;
        }
        private bool CheckDisplayDimension()
        {
            // True means no size expansion. It returns false only for a partial display dimension
            // with dimension fields configured.
            bool flag = DisplayDimension == Dimension || DisplayDimension == 1 || DisplayDimension == 0;
            if (!flag && DimensionFields.Count > 0)
            {
                return false;
            }
            return true;
        }
        private void SetExpandData(DataRow drNew, DataTable dtSub)
        {
            if (CheckDisplayDimension())
            {
                return;
            }
            // The first dimension value finds the profile record, whose ptypeid gives the
            // product's ordered sizes.
            IHashObject dependProfile = CacheWorker.MainCache.GetRecord(drNew[DimensionFields[0]]);
            IList sizeInfoList = GetSizeListbyPtypeid(dependProfile.GetValue<string>("ptypeid", ""));
            DimCaches caches = CacheWorker.GetGroupCaches(dependProfile);
            if (caches == null) return;
            DimCache dimNew = new DimCache();
            foreach (IHashObject ihash in sizeInfoList)
            {
                dimNew.Add(ihash);
            }
            // The second level cache is replaced by the product's own sizes, so expanded columns
            // follow that product's size list; at least two caches are needed.
            caches.RemoveAt(1);
            caches.Add(dimNew);
            SetRowCache(drNew, caches);
            SetRowOrder(drNew, caches);
            // Every expanded column starts at 0, so sizes without detail rows still show a zero.
            IDictionary<string, decimal> totalDict = GetInitTotals(caches);
            maxSizesCount = maxSizesCount > totalDict.Count ? maxSizesCount : totalDict.Count;
            
            foreach (DataRow dr in dtSub.Rows)
            {
                foreach (string field in QtyExpandFields)
                {
                    // Each detail row's quantity is added to the column named from that row's
                    // positions in the caches.
                    string expandField = GetFieldName(dr, caches, field);
                    decimal qty = Convert.ToDecimal(dr[field]);
                    if (totalDict.ContainsKey(expandField))
                    {
                        totalDict[expandField] += qty;
                    }
                    else totalDict[expandField] = qty;
                }
            }
            foreach (KeyValuePair<string, decimal> kvp in totalDict)
            {
                if (!drNew.Table.Columns.Contains(kvp.Key))
                {
                    // Columns are added on demand, so rows for products with more sizes widen the
                    // table for all rows.
                    drNew.Table.Columns.Add(kvp.Key, typeof(decimal));
                }
                drNew[kvp.Key] = kvp.Value;
            }
        }

        private void SetRowCache(DataRow drNew, DimCaches caches)
        {
            // Column typed object so the whole DimCaches instance can be stored on the row.
            if (!drNew.Table.Columns.Contains(STR_CacheList))
            {
                drNew.Table.Columns.Add(STR_CacheList, typeof(object));
            }
            drNew[STR_CacheList] = caches;
        }

        private void SetRowOrder(DataRow drNew, DimCaches caches)
        {
            if (!drNew.Table.Columns.Contains(STR_CacheOrderList))
            {
                drNew.Table.Columns.Add(STR_CacheOrderList, typeof(string));
            }
            if (!drNew.Table.Columns.Contains(STR_CacheDisplayList))
            {
                drNew.Table.Columns.Add(STR_CacheDisplayList, typeof(string));
            }
            StringBuilder bindingSb = new StringBuilder();
            drNew[STR_CacheOrderList] = GetOrderList(caches, bindingSb);
            drNew[STR_CacheDisplayList] = bindingSb;
        }

        private string GetOrderList(DimCaches caches, StringBuilder displayList)
        {
            if (caches == null || caches.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            // Covers levels from DisplayDimension up to Dimension minus one, using caches[i - 1].
            // With display 2 and dimension 3, only caches[1], the size level, is used. That gives
            // for example "{00012,00015,}" and display text "S,M".
            for (int i = Convert.ToInt32(DisplayDimension); i < Dimension; i++)
            {
                sb.Append("{");
                DimCache cache = caches[i - 1];
                foreach (IHashObject ihashObj in cache.Cache)
                {
                    string IDField = ihashObj.GetValue<object>(STR_IDField).ToString();
                    sb.Append(string.Format("{0},", IDField));
                    string DisplayField = ihashObj.GetValue<object>(STR_DisplayField).ToString();
                    displayList.AppendFormat("{0},", DisplayField);
                }
                // Only the final comma of the display text is removed after each level.
                if (displayList.Length > 0)
                {
                    displayList.Remove(displayList.Length - 1, 1);
                }
                sb.Append("}");
            }
            return sb.ToString();
        }

        private Dictionary<string, decimal> GetInitTotals(DimCaches caches)
        {
            Dictionary<string, decimal> totals = new Dictionary<string, decimal>();
            foreach (string field in GetExpandFields(caches, true))
            {
                totals[field] = 0;
            }
            return totals;
        }

        private IList<string> GetExpandFields(DimCaches caches, bool containOffset = false)
        {
            IList<string> fields = new List<string>();
            // Counts cover the hidden dimension levels from the display dimension to the full
            // dimension; each quantity expand field is lower-cased before its worker builds the
            // column names.
            IList<int> counts = caches.GetExpandCounts(DisplayDimension, Dimension);
            foreach (string qty in QtyExpandFields)
            {
                IHashObject obj = new SpExpandFieldWorker(this, qty.ToLower(), counts, caches, containOffset).ExpandObject;
                foreach (KeyValuePair<string, object> pair in obj)
                {
                    fields.Add(pair.Key);
                }
            }
            return fields;
        }

        private string GetFieldName(DataRow row, DimCaches caches, string qtyField)
        {
            IList<int> indexs = new List<int>();
            // Collects the row's cache position for each hidden level; with display 2 and
            // dimension 3 only the third dimension field's value is looked up.
            for (uint i = DisplayDimension + 1; i <= Dimension; i++)
            {
                string id = Convert.ToString(row[DimensionFields[Convert.ToInt32(i) - 1]]);
                indexs.Add(GetIndex(caches, i, id));
            }
            return ExpandFieldWorker.GetField(qtyField.ToLower(), indexs);
        }

        private int GetIndex(DimCaches caches, uint dim, string id)
        {
            //0 - 1:level=0,1-2:level=1,2-3:level=2 caches.Length是dim - level - 1
            DimCache cache = caches[Convert.ToInt32(dim) - 2];
            for (int i = 0; i < cache.Count; i++)
            {
                IHashObject o = cache[i];
                // Ids are compared as exact strings, so the row's value must match the padded
                // IDField form.
                if (string.Compare(id, Convert.ToString(o[STR_IDField])) == 0)
                {
                    // The cache offset is added so the index is global across the expanded
                    // columns.
                    return i + cache.Offset;
                }
            }
            // Thrown when a detail row's id is not in the level cache, such as a size outside the
            // product's size list.
            throw new InvalidOperationException();
        }

        private DataTable GetNewTable(DataTable table)
        {
            List<string> fields = new List<string>();
            fields.AddRange(DimKeyFields);
            fields.AddRange(TotalFields);
            fields.AddRange(OtherFields);
            fields.AddRange(IgnoreFields);
            fields.AddRange(intersectionFields);
            // Output keeps only the key, total, other, ignore and intersection columns of the
            // source.
            DataTable newTable = DataTableWorker.CloneTable(table, fields);
            if (IsExpand)
            {
                newTable.Columns.Add(STR_GroupIDs, typeof(string));
            }
            return newTable;
        }

        private void SetDataRow(DataRow drTarget, DataTable dtSub)
        {
            string field;
            foreach (string key in DimKeyFields)
            {
                field = key;
                // Key, other and ignore values come from the run's first row, and totals are
                // summed with DataTable.Compute over the run.
                drTarget[field] = dtSub.Rows[0][field];
            }
            foreach (string qty in TotalFields)
            {
                field = qty;
                drTarget[field] = dtSub.Compute(string.Format("SUM({0})", field), "");
            }
            foreach (string other in OtherFields)
            {
                field = other;
                drTarget[field] = dtSub.Rows[0][field];
            }
            foreach (string ignore in IgnoreFields)
            {
                field = ignore;
                drTarget[field] = dtSub.Rows[0][field];
            }
            // Intersection flags are ANDed over the run's rows.
            GetIntersectionFieldValue(drTarget, dtSub.Rows);
        }

        /// <summary>显示的字段名称。</summary>
        public ReadOnlyCollection<string> DimKeyFields
        {
            get
            {
                // Built on first read and kept until display dimension or assistant keys change.
                if (dimKeyFields == null)
                {
                    IList<string> fields = GetDimKeyFields();
                    dimKeyFields = new ReadOnlyCollection<string>(fields);
                    return dimKeyFields;
                }
                return dimKeyFields;

            }
        }

        private IList<string> GetDimKeyFields()
        {
            IList<string> fields = new List<string>();
            // Takes the first DisplayDimension dimension fields, then inserts assistant keys from
            // index 1. Dimensions [p,k,s], display 2 and assistants [a,b] give [p,a,b,k].
            for (int i = 0; i < DimensionFields.Count && i < Convert.ToInt32(DisplayDimension); i++)
            {
                fields.Add(DimensionFields[i]);
            }
            int index = 0;
            foreach (string field in assistantKeyFields)
            {
                index++;
                fields.Insert(index, field);
            }
            return fields;
        }

        private DataTable JoinBase(DataTable table)
        {
            // The helper joins base info onto whatever table it holds, so the source is set first.
            PagerHelper.SourceTable = table;
            DataTable newTable = PagerHelper.JoinBaseInfo();
            return newTable;
        }

        private DataTable SetTotal(DataTable table)
        {
            // Returns unchanged when subtotals are off or no subtotal field is set.
            if (!ShowTotal)
            {
                return table;
            }
            if (string.IsNullOrEmpty(SubtotalField))
            {
                return table;
            }
            // A subtotal field missing from the table is a configuration error and throws.
            if (!table.Columns.Contains(SubtotalField))
            {
                throw new InvalidOperationException();
            }
            return DoSetTotal(table);
        }

        private DataTable DoSetTotal(DataTable table)
        {
            // Sorts only when the order field is a column; otherwise rows keep their current
            // order.
            if (table.Columns.Contains(OrderField ?? ""))
            {
                table.DefaultView.Sort = GetOrderString();
            }
            DataTable newTable = table.Clone();
            IList<DataRow> totalRows = new List<DataRow>();
            object totalKey = null;
            foreach (DataRow row in table.DefaultView.ToTable().Rows)
            {
                object key = row[SubtotalField];
                if (totalKey == null)
                {
                    totalKey = key;
                }
                // A subtotal row is inserted whenever the key text changes: keys A,A,B give
                // A,A,subtotal,B,subtotal. Equal keys that are not adjacent get separate subtotal
                // rows.
                if (!CheckValueSame(totalKey, key))
                {
                    DataRow newRow = newTable.NewRow();
                    SetTotalRows(newRow, totalRows);
                    newTable.Rows.Add(newRow);
                    totalKey = key;
                    totalRows.Clear();
                }
                newTable.ImportRow(row);
                totalRows.Add(row);
            }
            // The last group's subtotal is added after the loop when there was data.
            if (table.Rows.Count != 0)
            {
                DataRow dr = newTable.NewRow();
                SetTotalRows(dr, totalRows);
                newTable.Rows.Add(dr);
                dr = newTable.NewRow();
            }
            return newTable;
        }

        private static bool CheckValueSame(object obj, object o)
        {
            // Compared as text, so 1 and "1" match and DBNull equals an empty string.
            return Convert.ToString(obj) == Convert.ToString(o);
        }

        private void SetTotalRows(DataRow dr, IList<DataRow> rows)
        {
            DataRow firstRow = rows[0];
            // The first row's caches decide the expanded columns summed for the whole group.
            IList<string> fields = GetRowTotalKeys(firstRow);
            IDictionary<string, decimal> totalKeys = new Dictionary<string, decimal>();
            string field;
            foreach (string s in fields)
            {
                field = s;
                totalKeys[field] = 0;
            }
            foreach (DataRow row in rows)
            {
                foreach (var s in fields)
                {
                    field = s;
                    // Each total column is summed with DataTableWorker's decimal conversion.
                    totalKeys[field] += DataTableWorker.GetDecimalValue(row[field]);
                }
            }
            foreach (string field1 in fields)
            {
                field = field1;
                dr[field] = totalKeys[field];
            }
            GetIntersectionFieldValue(dr, rows);
            // The label is written only when the subtotal column holds strings; numeric keys stay
            // empty.
            if (dr.Table.Columns[SubtotalField].DataType == typeof(string))
            {
                dr[SubtotalField] = "小计";
            }
            dr[STR_TypeField] = INT_TotalRowType;
        }

        private void GetIntersectionFieldValue(DataRow dr, IList<DataRow> rows)
        {
            foreach (string s in intersectionFields)
            {
                // Starts true and becomes false at the first false row. Scanning stops at the
                // first non-bool value such as DBNull, so [true, DBNull, false] gives true.
                dr[s] = true;
                foreach (DataRow row in rows)
                {
                    if (!(row[s] is bool))
                    {
                        break;
                    }
                    bool b = (bool)row[s];
                    if (!b)
                    {
                        dr[s] = false;
                        break;
                    }
                }
            }
        }

        private void GetIntersectionFieldValue(DataRow dr, DataRowCollection rows)
        {
            IList<DataRow> list = new List<DataRow>();
            foreach (DataRow row in rows)
            {
                list.Add(row);
            }
            GetIntersectionFieldValue(dr, list);
        }

        private IList<string> GetRowTotalKeys(DataRow row)
        {
            IList<string> fields = new List<string>();
            if (IsExpand)
            {
                // Expanded columns come from the DimCaches stored on the row by SetRowCache;
                // configured totals are appended after them.
                DimCaches caches = row[STR_CacheList] as DimCaches;
                fields = new List<string>(GetExpandFields(caches, true));
            }
            foreach (string qty in TotalFields)
            {
                fields.Add(qty);
            }
            return fields;
        }

        private static void CheckField(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                throw new InvalidProgramException("字段不能为空。");
            }
        }
        private void CheckTotalFieldExist(string field)
        {
            // Uses case-sensitive list matching, so "Qty" and "qty" can both be added.
            if (totalFields.Contains(field))
                throw new InvalidProgramException(string.Format("{0}字段已经添加到TotalFields中，请不要重复添加！", field));
        }
        /// <summary>
        /// Default summary is an empty table; AddSummaryItems builds its summary items from
        /// whatever an override returns.
        /// </summary>
        protected virtual DataTable GetSummary()
        {
            return new DataTable();
        }
        #endregion Private Method
    }
}
