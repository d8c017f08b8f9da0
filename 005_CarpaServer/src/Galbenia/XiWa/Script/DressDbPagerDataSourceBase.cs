/*
 * Reshapes a flat query result of product, colour and size rows into one of three grid layouts.
 * Master gives one row per product, Standard gives one row per product colour with per-size
 * quantities spread sideways into numbered columns, and Detail gives one row per size record.
 * After load, _ProcessDataTable scans runs of adjacent rows with equal product, colour, size and
 * assistant key values and builds three index tables holding source-row and child-row ranges; the
 * per-mode builders then walk those indexes to compute sums, weighted averages and prices.
 * Commands arriving through SetState change the mode, subtotal field or sort and invalidate the
 * cache so the next load reshapes again. When ShowTotal is on outside reporting, DoSetTotal
 * inserts subtotal rows marked with _type = 1, which the merge and summary-filter members then
 * treat specially; grouping only works when rows of one product and colour are already adjacent.
 */
namespace Galbenia.XiWa.Script
{
	using System;
	using System.Collections.Generic;
    using System.Data;
	using System.Collections;
	using System.Web.SessionState;
    
	using Galbenia.Common;
	
	using Galbenia.Web;
    using Galbenia.Web.Script;
    using Galbenia.Web.Script.UI;
	using Galbenia.Web.Ajax;
    
	using Galbenia.XiWa.Script.Internal;

	/// <summary>
	/// 有些时候，对数据源的要求要高于普通的DataTable对象，
	/// 脚本系统要求数据对象必须具有可克隆性，以便某些处理时可以做
	/// 副本操作。
	/// </summary>
	[Serializable]
	public abstract class DressDbPagerDataSourceBase : DbPagerDataSourceBase,
        IPagerDataState, IPagerDataSourceGridConfig, IPagerDataCellMerge,
        IPagerDataInternalSummary, IPagerDataCalcSummaryRowFilter, IPagerDataAfterLoad,
        IMemoryPagerDataSource, IPagerDataColumnExpands, IPagerDataSourceGetSettings, IPagerDataSourceGetQueryState
	{
        #region 常量

        /// <summary>
        /// Default expansion prefix, used when no quantity field was registered; expanded columns
        /// are then named "qtyExpand_0", "qtyExpand_1", and so on.
        /// </summary>
        private const string STR_QtyExpandColumnName = "qtyExpand";
        /// <summary>
        /// Key under which GetQueryState returns the map from product id to size list.
        /// </summary>
        private const string STR_SizeInfoDictField = "SizeInfoDict";
        /// <summary>
        /// Standard-mode column holding each product's size info IList; GetQueryState reads it and
        /// GetItemList copies it onto a page's first row.
        /// </summary>
        private const string STR_SizeInfoListField = "_sizeInfoList";
        private const string STR_SizeidField = "sizeid";
        private const string STR_SizenameField = "sizename";
        /// <summary>
        /// Index-table columns: _detailRowIndex and _detailRowCount give a range of source rows,
        /// and _subRowIndex and _subRowCount give a range of rows in the next finer index table.
        /// </summary>
        private const string STR_DetailRowIndexField = "_detailRowIndex";
        private const string STR_DetailRowCountField = "_detailRowCount";
        private const string STR_SubRowIndexField = "_subRowIndex";
        private const string STR_SubRowCountField = "_subRowCount";
        /// <summary>
        /// 1-based product ordinal written on the first output row of each product in Standard and
        /// Detail output.
        /// </summary>
        private const string STR_RowNoField = "_rowNo";
        /// <summary>
        /// Marker column: INT_TotalRowType flags a subtotal row, and a null cell marks an ordinary
        /// data row.
        /// </summary>
        private const string STR_TypeField = "_type";
        private const Int32 INT_TotalRowType = 1;
                

        /// <summary>
        /// Subtotal column chosen when the display mode changes; it equals the default
        /// StartMergeField when PtypeIdField is "ptypeid".
        /// </summary>
        private const string STR_SubtotalField = "ptypeid_pusercode";
        /// <summary>
        /// Same text as STR_SizeInfoListField; SubtotalField and the sort string switch to this
        /// column when they are given an expanded size column name.
        /// </summary>
        private const string STR_CacheOrderList = "_sizeInfoList"; //缓存数据项表中的cachetable

        #endregion

        /// <summary>
        /// Stored by IsDebugging and not read by any other member shown here.
        /// </summary>
        private Boolean isDebugging;

		/// <summary>
        /// 构造函数
		/// </summary>
        public DressDbPagerDataSourceBase(string connectionString)
            : base(connectionString)
        {
            // Defaults: Standard mode, subtotals off, and empty field collections, so the lists
            // can be enumerated before anything is registered.
            displayMode = DressDisplayMode.Standard;
            fieldSettings = new DressSettings();

            showTotal = false;

            needSubtotalFields = new List<string>();
            needAverageFields = new List<string>();

            otherFields = new List<string>();
            qtyFields = new List<string>();
            expandColumns = new List<string>();

            qtyFieldsDict = new Dictionary<string, string>();
            priceFieldsDict = new Dictionary<string, PriceExpression>();

            assistantKeyFields = new List<string>();
        }

        /// <summary>
        /// 当前是否正在调试
        /// </summary>
        protected internal bool IsDebugging
        {
            get { return isDebugging; }

            set
            {
                if (isDebugging == value)
                    return;

                isDebugging = value;
            }
        }

        /// <summary>
        /// Selects which builder _GetReturnDataTable runs, and changes how merging, summaries and
        /// query state behave.
        /// </summary>
        private DressDisplayMode displayMode;
        private DressSettings fieldSettings;
        private Boolean showTotal;
        private IList<String> needSubtotalFields;
        private IList<String> needAverageFields;
        /// <summary>
        /// Columns that are neither keys nor summed, averaged or priced; _GetOtherFields rebuilds
        /// the list on every load, and _SetRowData copies these values from the first source row of
        /// each group.
        /// </summary>
        private readonly IList<String> otherFields;
        /// <summary>
        /// Lowercased quantity column names taken from qtyFieldsDict; _InitFields rebuilds the list
        /// and _RealizeIngoreCase replaces it with a new list.
        /// </summary>
        private IList<String> qtyFields;
        private readonly IList<String> expandColumns;
        /// <summary>
        /// Lowercased quantity column mapped to its expansion prefix; every pair produces one set
        /// of prefix_n columns in Standard mode.
        /// </summary>
        private readonly IDictionary<String,String> qtyFieldsDict;
        /// <summary>
        /// Keyed by lowercased price column name; each group's price is computed as SUM(total) /
        /// SUM(qty).
        /// </summary>
        private readonly IDictionary<String, PriceExpression> priceFieldsDict;
        /// <summary>
        /// Extra key columns that must also match for rows to share a product, colour or size
        /// group; they are copied into the index rows and the output rows.
        /// </summary>
        private readonly IList<String> assistantKeyFields;
        /// <summary>
        /// Length of the longest size list met in the last Standard build; it sets how many
        /// expanded columns the summary items and report expansions cover.
        /// </summary>
        private int maxStandardSizeCount;

        public DressSettings FieldSettings
        {
            get
            {
                return fieldSettings;
            }
            private set
            {
                fieldSettings = value;
            }
        }
        
        /// <summary>
        /// 需要小汁的字段
        /// </summary>
        public IList<String> NeedSubtotalFields
        {
            get { return needSubtotalFields; }
            set { needSubtotalFields = value; }
        }

        /// <summary>
        /// 需要求平均值的字段列表
        /// </summary>
        public IList<String> NeedAverageFields
        {
            get { return needAverageFields; }
            set { needAverageFields = value; }
        }

        /// <summary>
        /// 扩展的数量字段, key为真正字段名, value为扩展列的列名
        /// </summary>
        public IDictionary<String, String> QtyFieldsDict
        {
            get
            {
                // Reading this property runs _InitFields, so the getter lowercases field settings,
                // replaces the field lists and can add the default quantity entry.
                _InitFields();
                return qtyFieldsDict;
            }
        }

        /// <summary>
        /// 开始合并的字段
        /// </summary>
        public String StartMergeField
        {
            get
            {
                // An explicit value wins; otherwise the default is built from the product id
                // field, for example "ptypeid" gives "ptypeid_pusercode".
                if (!String.IsNullOrEmpty(startMergeField))
                {
                    return startMergeField;
                }

                return fieldSettings.PtypeIdField + "_pusercode";
            }
            set
            {
                if (startMergeField == value)
                    return;

                startMergeField = value;
            }
        }

        /// <summary>
        /// 是否显示小计
        /// </summary>
        public Boolean ShowTotal
        {
            get { return showTotal; }
            private set
            {
                if (showTotal == value)
                    return;

                showTotal = value;
            }
        }

        private String subtotalField;
        /// <summary>
        /// 需要小计的列
        /// </summary>
        public String SubtotalField
        {
            get
            {
                // An empty value falls back to the product id column.
                if (String.IsNullOrEmpty(subtotalField))
                {
                    return FieldSettings.PtypeIdField;
                }

                return subtotalField;
            }
            private set
            {
                if (subtotalField == value)
                {
                    return;

                }

                // Any name that splits into two parts with a numeric second part, such as "qty_2",
                // is stored as the size-list column instead, so subtotals group by product size
                // list.
                if (IsExpandField(value, QtyFieldsDict.Keys)) //更换需要加入小计缓存列
                {
                    subtotalField = STR_CacheOrderList;
                    return;
                }

                subtotalField = value;
            }
        }

        private String orderField;
        /// <summary>
        /// 需要排序的字段名
        /// </summary>
        public String OrderField
        {
            get { return orderField; }
            set { orderField = value; }
        }

        private Boolean orderAsc;
        public Boolean OrderAsc
        {
            get { return orderAsc; }
            set { orderAsc = value; }
        }

        private String endMergeField;
        /// <summary>
        /// 结束合并的字段
        /// </summary>
        public String EndMergeField
        {
            get
            {
                if (!String.IsNullOrEmpty(endMergeField))
                {
                    return endMergeField;
                }

                // The fallbacks depend on the mode: the colour full name in Standard, the size
                // full name in Detail, and otherwise the product full name field.
                if (displayMode == DressDisplayMode.Standard)
                {
                    return fieldSettings.ColorIdField + "_pcfullname";
                }

                if (displayMode == DressDisplayMode.Detail)
                {
                    return fieldSettings.SizeIdField + "_psfullname";
                }

                return fieldSettings.PfullnameField;
            }
            set
            {
                if (endMergeField == value)
                    return;

                endMergeField = value;
            }
        }

        #region 基础信息join

        /// <summary>
        /// Base-info joins applied by PagerHelper after reshaping; GetBaseInfoTypeName also
        /// searches them for the type names given to the cache worker.
        /// </summary>
        private readonly IList<XWBaseInfoJoin> baseInfoJoins = new List<XWBaseInfoJoin>();
       
        #endregion

        #region 数值计算Column

        /// <summary>
        /// Computed columns; AddSummaryItems adds each one's DataField to the summary items.
        /// </summary>
        private readonly IList<XWColumnExpressionInfo> columnExpressions = new List<XWColumnExpressionInfo>();

        #endregion

        #region 数值显示格式

        /// <summary>
        /// Field name mapped to a number type name; DoGetValueForSummary uses it to choose the
        /// rounding digits.
        /// </summary>
        private readonly IDictionary<String, Object> numberTypeNames = new Dictionary<String, Object>();

        // 需要特殊数值显示类型的字段列表
        private readonly IList<String> numberFields = new List<String>(); 
        
        #endregion


        /// <summary>
        /// Created on first use over the join, number and expression collections; because it is not
        /// serialized, it is created again on first use after the object is restored.
        /// </summary>
        [NonSerialized]
        private XWPagerDataSourceHelper pagerHelper;
        private XWPagerDataSourceHelper PagerHelper
        {
            get
            {
                if (pagerHelper == null)
                {
                    pagerHelper = new XWPagerDataSourceHelper(baseInfoJoins,numberFields,columnExpressions ,numberTypeNames );
                }

                return pagerHelper;
            }
        }

        /// <summary>
        /// Built on first use from the base-info type names of the product, colour and size fields;
        /// GetBaseInfoTypeName throws if any of the three has no join, so the joins must exist
        /// before a Standard build.
        /// </summary>
        [NonSerialized] 
        private DressBaseInfoCacheWorker cacheWorker;

        /// <summary>
        /// 核心生成类
        /// </summary>
        protected DressBaseInfoCacheWorker CacheWorker
        {
            get
            {
                if (cacheWorker == null)
                {
                    cacheWorker = new DressBaseInfoCacheWorker(
                        GetBaseInfoTypeName(FieldSettings.PtypeIdField),
                        GetBaseInfoTypeName(FieldSettings.ColorIdField),
                        GetBaseInfoTypeName(FieldSettings.SizeIdField));

                    // Reads the property again, which now finds the field set and returns it.
                    return CacheWorker;
                }
                else
                {
                    return cacheWorker;
                }
            }
        }

        /// <summary>
        /// 添加扩展数量字段,操作QtyField
        /// </summary>
        /// <param name="qtyField"></param>
        /// <param name="expandName">扩展名，如qty,num,uplimitqty</param>
        public void AddQtyField(String qtyField, String expandName)
        {
            // Names are lowercased before the duplicate check, so "Qty" followed by "qty" throws.
            qtyField = qtyField.ToLower();
            if (qtyFieldsDict.ContainsKey(qtyField))
            {
                throw new InvalidProgramException(string.Format("二次开发错误，数量列{0}已经存在。", qtyField));
            }
            qtyFieldsDict.Add(qtyField, expandName);
        }

        /// <summary>
        /// 添加价格字段
        /// 价格字段计算前提
        /// 1.数量字段不为空或与单价字段相同
        /// 2.金额字段不会使用运算，只使用SUM()函数，如SUM(ntotalsheetamount)
        /// </summary>
        /// <param name="priceField"></param>
        /// <param name="totalField"></param>
        public void AddPriceField(String priceField, String totalField)
        {
            // Uses the settings quantity field as it stands at call time, which is lowercased only
            // after _InitFields has run.
            AddPriceField(priceField, fieldSettings.QtyField, totalField);
        }
        /// <summary>
        /// 添加价格字段
        /// 价格字段计算前提
        /// 1.数量字段不为空
        /// 2.金额字段不会使用运算，只使用SUM()函数，如SUM(ntotalsheetamount)
        /// </summary>
        /// <param name="priceField"></param>
        /// <param name="qtyField"></param>
        /// <param name="totalField"></param>
        public void AddPriceField(String priceField, String qtyField, String totalField)
        {
            // Only the price name is lowercased before the checks; the quantity and total names
            // are stored as passed, and CheckColumn later requires them in the loaded table.
            priceField = priceField.ToLower();
            if (priceFieldsDict.ContainsKey(priceField))
            {
                throw new InvalidProgramException(string.Format("二次开发错误，单价列{0}已经存在。",priceField));
            }
            if (priceField.Equals(qtyField))
            {
                throw new InvalidProgramException(string.Format("二次开发错误，单价列{0}不能与数量列{1}相同。",priceField,qtyField));
            }
            if (priceField.Equals(totalField))
            {
                throw new InvalidProgramException(string.Format("二次开发错误，单价列{0}不能与金额列{1}相同。", priceField, totalField));
            }
            // PriceExpression is a struct, so its fields are assigned directly on a local without
            // construction.
            PriceExpression key;
            key.PriceField = priceField;
            key.QtyField = qtyField;
            key.TotalField = totalField;
            priceFieldsDict.Add(priceField, key);
        }
        /// <summary>
        /// 该行是否是合计行
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static bool IsTotalRow(DataRow dr)
        {
            // A table without the _type column, such as Master output, cannot contain subtotal
            // rows.
            if (!dr.Table.Columns.Contains(STR_TypeField))
            {
                return false;
            }
            return InternalIsTotalRow(dr);
        }
        /// <summary>
        /// 添加辅助主键字段，如果查询中存在此字段那么将会作为数据分级显示的主键使用。
        /// 底层实现时会主动判断字段是否存在，忽略不存在的字段。
        /// </summary>
        /// <param name="field">辅助主键字段名</param>
        public void AddAssistantKeyField(String field)
        {
            // No duplicate or existence check happens here; _GetIndexDataTable adds one column per
            // entry and CheckColumn requires each entry in the loaded table.
            assistantKeyFields.Add(field);
        }
        /// <summary>
        /// 清除全部辅助主键字段
        /// </summary>
        public void ClearAssistantKeyFields()
        {
            assistantKeyFields.Clear();
        }

        /// <summary>
        /// When the field is mapped to a number type found in XWNumberConfig, the summary value is
        /// rounded to that type's Digits; a null mapping, an unknown type name or an unmapped field
        /// falls through to the base.
        /// </summary>
        protected override decimal DoGetValueForSummary(String dataField, Decimal value)
        {
            Object typeName;
            if (numberTypeNames.TryGetValue(dataField, out typeName))
            {
                if (typeName == null)
                    return base.DoGetValueForSummary(dataField, value);

                String stryTypeName = typeName.ToString();
                XWNumberTypeInfo ti;
                if (XWNumberConfig.NumberTypes.TryGetValue(stryTypeName, out ti))
                {
                    return NumberUtils.Round(value, ti.Digits);
                }
            }
            return base.DoGetValueForSummary(dataField, value);
        }

		/// <summary>
		/// 取出一批数据
		/// </summary>
		/// <param name="first">起始行号, 基于0</param>
		/// <param name="count">要取出数据的数量</param>
		/// <returns>数据集合对象</returns>
        public override object GetItemList(int first, int count)
		{
            // Remembers the requested window; AddCellMergeItems uses these values to find the
            // on-screen rows of QueryData, and a count of -1 means all rows.
            returnFirst = first;
            returnCount = count;

            DataTable dtTable = GetQueryData();

            // Gives the page's first row the size list of the nearest earlier row that has one, so
            // the expanded size columns can be labelled when a page starts inside a product.
            SetFirstRowSizeInfoList(dtTable, first);

            return base.GetItemList(first, count);
		}
        /// <summary>
        /// 真正执行查询操作。
        /// </summary>
        /// <param name="dbHelper">数据库辅助对象</param>
        /// <returns>查询出的结果对象。</returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {                                         
            // Returns a table with no columns; if such a table reaches AfterLoad, the empty-column
            // check makes AfterLoad return an empty table.
            return new DataTable();
        }

		public override void SetOrders(DataOrder[] orders)
		{
            // Clears the custom sort field so it no longer drives the sort inside DoSetTotal; the
            // grid's orders are then passed to the base.
            OrderField = null;
		    if (!ShowTotal)
		    {
		        base.SetOrders(orders);
		        return;
		    }
		    base.SetOrders(orders);
		}

        protected override DataTable GetQueryData()
        {
            return base.GetQueryData();
        }
        public override void InvalidateCache()
        {
            base.InvalidateCache();
        }

        #region IMemoryPagerDataSource

        /// <summary>
        /// Reports that this source does not page in memory.
        /// </summary>
        bool IMemoryPagerDataSource.GetIsMemoryPager()
        {
            return false;
        }

        #endregion

        #region IPagerDataAfterLoad

        DataTable IPagerDataAfterLoad.AfterLoad(DbHelper dbHelper, DataTable table)
        {
            // A null table or a table with no columns yields an empty table; a configured column
            // missing from the table throws inside CheckColumn instead.
            if (!CheckColumn(table))
            {
                return new DataTable();
            }

            // Fills the three shared index tables; _GetReturnDataTable reads them, so this step
            // must come first.
            _ProcessDataTable(table, out _DtMaster, out _DtStandard, out _DtDetail);

            DataTable snapshotTable = _GetReturnDataTable(table);
            return DoAfterLoad(snapshotTable);
        }

        /// <summary>
        /// Hook for post-processing the final reshaped table; the default returns it unchanged.
        /// </summary>
        protected virtual DataTable DoAfterLoad(DataTable table)
        {
            return table;
        }

        #endregion

        #region IPagerDataState

        void IPagerDataState.SetState(object state)
        {
            // The state carries "Command", "Data" and, for some commands, "Field"; an unknown
            // command changes nothing.
            IHashObject dict = (IHashObject)state;

            String command = dict.GetValue<string>("Command");
            Object value = dict.GetValue<object>("Data");

            switch (command)
            {
                case "UpdateMode":
                    // Data holds the mode's integer value; a mode change drops all sorting and
                    // resets subtotals to the product user-code column.
                    displayMode = (DressDisplayMode) (int)value;

                    base.Orders = null;
                    OrderField = null;

                    // Goes through the private setter, so an expanded column name would be
                    // redirected to the size-list column.
                    SubtotalField = STR_SubtotalField;

                    InvalidateCache();
                    break;
                case "UpdateShowTotalMode":
                    // Data is the on/off flag and Field names the column to subtotal on; the flag
                    // is set directly without going through ShowTotal.
                    showTotal = (Boolean) value;

                    SubtotalField = dict.GetValue<string>("Field");
                    base.Orders = null;

                    InvalidateCache();
                    break;
                case "SetOrder":
                    // Custom sort read by GetOrderString, which only DoSetTotal uses, so it
                    // changes output only while subtotals are on.
                    OrderField = dict.GetValue<string>("Field");
                    OrderAsc = Convert.ToBoolean(value);
                    InvalidateCache();
                    break;
                case "UpdateJoins":
                    // Join and expression changes go to PagerHelper, and the cache is invalidated
                    // so the next load reshapes with them.
                    PagerHelper.UpdateJoins(value);
                    InvalidateCache();
                    break;
                case "UpdateExpressions":
                    PagerHelper.UpdateExpressions(value);
                    InvalidateCache();
                    break;
            }
        }

        #endregion

        #region IPagerDataCellMerge

        void IPagerDataCellMerge.AddCellMergeItems(CellMergeItemCollection items)
        {
            // Merged cells are only produced for subtotal rows, which exist only while ShowTotal
            // is on.
            if (!showTotal)
            {
                return;
            }


            DataTable dt = QueryData;
            // Visible window: a count of -1 covers the whole table from row 0; otherwise the
            // window starts at returnFirst and is clipped to the table, so 25 rows with first 20
            // and count 10 give count 5.
            int offset = 0;
            int count = returnCount;
            
            if (count == -1)
            {
                count = dt.Rows.Count;
            }
            else
            {
                offset = returnFirst;
            }

            if (offset + count > dt.Rows.Count)
            {
                count = dt.Rows.Count - offset;
            }

            // Master output has no _type column and never gets subtotals, so nothing is merged.
            if (displayMode == DressDisplayMode.Master)
            {
                return;
            }

            // Chooses the column whose text spans a merged cell: the subtotal field when it names
            // a "ptypeid" or "pctypeid" column, or a "pstypeid" column in Detail mode, and
            // "ptypeid" otherwise.
            string showField = "ptypeid";
            if (SubtotalField.IndexOf("ptypeid") != -1 || SubtotalField.IndexOf("pctypeid") != -1)
                showField = SubtotalField; //只按照产品品种类型类型合并
            else if (displayMode == DressDisplayMode.Detail && SubtotalField.IndexOf("pstypeid") != -1)
                showField = SubtotalField;

            _AddCellMeargeItems(items, dt, offset, count, StartMergeField, EndMergeField,showField);

            return;

        }

        private void _AddCellMeargeItems(CellMergeItemCollection items, DataTable dtCacheTable, int offset, int count,string startField,string endField,string showField)
        {
            // Only rows with a non-null _type, that is subtotal rows, are merged; the index passed
            // to items.Add is relative to the page, not to the table.
            for (int i = 0; i < count; i++)
            {
                DataRow dr = dtCacheTable.Rows[i + offset];
                Object totalRow = dr[STR_TypeField];
                if (totalRow == null || totalRow == DBNull.Value)
                {
                    continue;
                }

                CellMergeItem item = items.Add(i, startField, endField, showField);
                item.TextAlign = HAlign.Center;
            }
        }

        #endregion

        #region IPagerDataInternalSummary

        void IPagerDataInternalSummary.AddSummaryItems(SummaryItemCollection items)
		{
		    // Expanded size columns are summed only in Standard mode, where they exist.
		    if (displayMode == DressDisplayMode.Standard)
		    {
		        AddStandardSummaryItems(items);
		    }

            // Expression columns are added only when the collection already has items at this
            // point; in Master and Detail mode that depends on what the caller put in.
            if (items.Count == 0)
            {
                return;
            }

            foreach (var info in columnExpressions)
            {
                items.Add(info.DataField);
            }
		}

        private void AddStandardSummaryItems(SummaryItemCollection items)
        {
            // One item per quantity prefix and size slot; two prefixes with maxStandardSizeCount 3
            // give six items.
            foreach (var field in qtyFieldsDict)
            {
                for (int i = 0; i < maxStandardSizeCount; i++)
                {
                    items.Add(_GetExpandFieldName(field.Value,i));
                }
            }
        }

        #endregion

        #region IPagerDataCalcSummaryRowFilter

        /// <summary>
        /// Returning true keeps the row in the summary; subtotal rows are excluded so the grand
        /// totals do not count them twice.
        /// </summary>
        bool IPagerDataCalcSummaryRowFilter.FilterRow(DataRow dr)
        {
            if (!ShowTotal)
            {
                return true;
            }

            if (displayMode == DressDisplayMode.Master) //不合计
            {
                return true;
            }

            if (!dr.Table.Columns.Contains(STR_TypeField))
            {
                return true;
            }

            return !InternalIsTotalRow(dr);
        }

        #endregion



        #region IPagerDataSourceGridConfig

        void IPagerDataSourceGridConfig.DoGridConfig(IHashObject gridInfo, GridConfigData gridConfig)
       {
            // The grid config sets the mode and subtotal flag directly, without invalidating the
            // cache.
            displayMode =(DressDisplayMode ) gridInfo.GetValue<int>("DressDisplayMode");
            showTotal = gridInfo.GetValue<Boolean>("ShowTotal");

            PagerHelper.SetGridConfig(gridInfo, gridConfig);
        }
        #endregion

        #region IPagerDataSourceGetSettings

        Object IPagerDataSourceGetSettings.GetSettings()
        {
            IHashObject gridInfo = new HashObject();

            gridInfo["PtypeIdField"] = fieldSettings.PtypeIdField;
            gridInfo["ColorIdField"] = fieldSettings.ColorIdField;
            gridInfo["SizeIdField"] = fieldSettings.SizeIdField;
            // Reading QtyFieldsDict runs _InitFields, so the client receives lowercased names,
            // plus the default quantity entry when none was registered.
            gridInfo["QtyFieldsDict"] = QtyFieldsDict;

            return gridInfo;
        }

        #endregion

        #region IPagerDataSourceGetQueryState

        object IPagerDataSourceGetQueryState.GetQueryState()
        {
            // Only Standard output carries per-row size lists.
            if(displayMode != DressDisplayMode.Standard)
            {
                return null;
            }

            if (QueryData == null)
            {
                return null;
            }

            IHashObject queryState = new HashObject();
            
            IDictionary<String,IList> ptypeIdSizeInfoDict = new Dictionary<String,IList>();

            // For each product the first size list met is kept; rows whose product id or size list
            // is null are skipped, and the casts require a string id and an IList value.
            foreach(DataRow row in QueryData.Rows)
            {
                Object ptypeIdObj = row[fieldSettings.PtypeIdField];
                Object sizeinfoObj = row[STR_SizeInfoListField];

                if (DataTableWorker.IsNullCell(ptypeIdObj) || DataTableWorker.IsNullCell(sizeinfoObj))
                {
                    continue;
                }

                String ptypeId = (String) ptypeIdObj;
                IList sizeIfnoList = (IList) sizeinfoObj;

                if (!ptypeIdSizeInfoDict.ContainsKey(ptypeId))
                {
                    ptypeIdSizeInfoDict.Add(ptypeId, sizeIfnoList);
                }
            }

            // The dictionary is copied into an IHashObject for the returned state.
            IHashObject sizeInfoDict = new HashObject();
            foreach (KeyValuePair<String, IList> kv in ptypeIdSizeInfoDict)
            {
                sizeInfoDict[kv.Key] = kv.Value;
            }

            queryState[STR_SizeInfoDictField] = sizeInfoDict;
            return queryState;

        }

        #endregion

        #region 按网格模式处理的辅助函数

        private bool CheckColumn(DataTable table)
        {
            if (table == null)
            {
                return false;
            }

            if (table.Columns.Count == 0)
            {
                return false;
            }

            // Gathers quantity, subtotal, average and assistant key columns plus each price's
            // quantity and total columns, then throws on the first one missing; qtyFields holds
            // whatever the last _InitFields produced, because _InitFields runs later in
            // _ProcessDataTable.
            IList<string> list = new List<string>();
            foreach (var item in qtyFields)
            {
                list.Add(item);
            }
            foreach (var item in NeedSubtotalFields)
            {
                list.Add(item);
            }
            foreach (var item in NeedAverageFields)
            {
                list.Add(item);
            }
            foreach (var item in assistantKeyFields)
            {
                list.Add(item);
            }
            foreach (var item in priceFieldsDict)
            {
                list.Add(item.Value.QtyField);
                list.Add(item.Value.TotalField);
            }
            foreach (var item in list)
            {
                if (!table.Columns.Contains(item))
                {
                    throw new Exception(string.Format("二次开发错误，数据源中不存在列名为{0}的列，请确认。", item));
                }
            }
            return true;
        }

        private DataTable _GetReturnDataTable(DataTable table)
        {
            DataTable dtReturn = new DataTable();

            // Starts with an empty table, which is the result if displayMode holds none of the
            // three values.
            switch (displayMode)
            {
                case DressDisplayMode.Master:
                     dtReturn = _GetMasterReturnTable(table);
                    break;
                case DressDisplayMode.Standard:
                    dtReturn = _GetStandardReturnTable(table);
                    break;
                case DressDisplayMode.Detail:
                    dtReturn = _GetDetailReturnTable(table);
                    break;
            }

            // Base info is joined after reshaping, so the joins apply to the output columns.
            DataTable result = _JoinBase(dtReturn);

            // Subtotal rows are added only for interactive grids in Standard or Detail mode.
            if (!IsReporting && displayMode != DressDisplayMode.Master) //非报表生成
            {
                return SetTotal(result);
            }

            return result;
        }
        private DataTable SetTotal(DataTable table)
        {
            if(!ShowTotal)
            {
                return table;
            }
            if (String.IsNullOrEmpty(SubtotalField))
            {
                return table;
            }

            // Throws when the subtotal column is not in the reshaped output.
            if (!table.Columns.Contains(SubtotalField))
            {
                throw new InvalidOperationException();
            }

            return DoSetTotal(table);
        }

        /// <summary>
        /// Copies rows in sorted view order into a clone and inserts a subtotal row whenever the
        /// SubtotalField value changes; values A, A, B give A, A, subtotal(A), B, subtotal(B). An
        /// empty sort string keeps the reshaped order.
        /// </summary>
        private DataTable DoSetTotal(DataTable table)
        {
            //根据orders大小类型进行排序
            table.DefaultView.Sort = GetOrderString();
            DataTable dt = table.Clone();
            DataRow totalRow = dt.NewRow();
            IList<string> rowTotalKeys = GetRowTotalKeys();
            //分级小计行数组
            IList<DataRow> totalRows = new List<DataRow>();
            Object currentValue = null;
            //对各级目录小计
            foreach (DataRow dr in table.DefaultView.ToTable().Rows)
            {
                // A DBNull value never starts a new group; such a row joins the current group.
                Object obj = dr[SubtotalField];

                if (currentValue == null)
                {
                    currentValue = obj;
                }

                // Values are compared by string form, and the finished group is summed into its
                // subtotal row before the new group starts.
                if (obj.GetType() != typeof (DBNull) && !CheckValueSame(currentValue,obj)) //当前对象与分类对象不一致
                {
                    SetTotalRows(totalRow, totalRows, rowTotalKeys);
                    dt.Rows.Add(totalRow);
                    totalRow = dt.NewRow();

                    currentValue = obj;
                    totalRows.Clear();
                }

                dt.ImportRow(dr);
                // totalRows holds the rows of the sorted copy that belong to the open group.
                totalRows.Add(dr);
            }

            // Closes the last group; it is skipped for an empty table, so SetTotalRows is only
            // given a non-empty list.
            if (table.Rows.Count != 0)
            {
                SetTotalRows(totalRow, totalRows, rowTotalKeys);
                dt.Rows.Add(totalRow);
                totalRow = dt.NewRow();
            }

            return dt;
        }

        /// <summary>
        /// Compares string forms, so a boxed 5 equals "5", and DBNull equals null and "".
        /// </summary>
        private static bool CheckValueSame(object obj, object o)
        {
            return Convert.ToString(obj) == Convert.ToString(o);
        }

        //把比较分类中记录的小计行数组的列的值求和显示在总计行的相应列处
        private void SetTotalRows(DataRow dr,IList<DataRow> rows,IList<string> keys)
        {
            // rows[0] requires at least one row, which DoSetTotal always supplies.
            DataRow drTemp = rows[0];
            IDictionary<string, decimal> totals = new Dictionary<string, decimal>();
            // Each key is summed with GetDecimalValue; quantities 3 and 4 give 7. The row is then
            // tagged _type = 1 and, if the subtotal column is text, labelled "小计".
            foreach (String key in keys)
            {
                totals[key] = 0;
            }
            foreach (DataRow row in rows)
            {
                foreach (string key in keys)
                {
                    totals[key] += DataTableWorker.GetDecimalValue(row[key]);
                }
            }
            foreach (string key in keys)
            {
                dr[key] = totals[key];
            }
            dr[STR_TypeField] = INT_TotalRowType;
            if (dr.Table.Columns[SubtotalField].DataType == typeof(string))
            {
                dr[SubtotalField] = "小计";
            }
        }

        /// <summary>
        /// True only in Standard mode, where size quantities are spread into columns.
        /// </summary>
        public bool IsExpand
        {
            get { return displayMode == DressDisplayMode.Standard; }
        }

        /// <summary>
        /// Quantity keys come first, followed by any subtotal fields not already listed; reading
        /// QtyFieldsDict runs _InitFields as a side effect.
        /// </summary>
        private IList<String> GetRowTotalKeys()
        {
            List<string> result = new List<string>();
            result.AddRange(QtyFieldsDict.Keys);
            foreach (string item in NeedSubtotalFields)
            {
                if (result.Contains(item))
                {
                    continue;
                }
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// OrderField "qty_2" with OrderAsc false gives "_sizeInfoList Desc", and "nqty" with
        /// OrderAsc true gives "nqty Asc".
        /// </summary>
        private string GetOrderString()
        {
            if (string.IsNullOrEmpty(OrderField))
            {
                return string.Empty;
            }


            string orderString = OrderField;
            if (IsExpandField(OrderField, qtyFieldsDict.Keys))
            {
                orderString = STR_CacheOrderList; //使用缓存索引进行排序
            }
            return String.Format("{0} {1}", orderString, (OrderAsc ? "Asc" : "Desc"));
        }

        /// <summary>
        /// Only the name's pattern is tested, not the collection argument; "qty_2" is true, while
        /// "ptypeid_pusercode" and "a_b_1" are false.
        /// </summary>
        private bool IsExpandField(string orderField, ICollection<string> qtyFields)
        {
            if (string.IsNullOrEmpty(orderField))
            {
                return false;
            }

            string[] orders = orderField.Split('_');
            int index;
            if (orders.Length == 2 && int.TryParse(orders[1], out index))
            {
                return true;
            }
            return false;
        }
        private void _InitFields()
        {
            // qtyFields is rebuilt from the dictionary keys before lowercasing; with no registered
            // quantity the settings field is added with the "qtyExpand" prefix, and otherwise the
            // first enumerated key becomes the settings quantity field that averages divide by.
            qtyFields.Clear();

            foreach (var kv in qtyFieldsDict)
            {
                qtyFields.Add(kv.Key);
            }

            _RealizeIngoreCase();

            if (qtyFieldsDict.Count == 0)
            {
                qtyFieldsDict.Add(fieldSettings.QtyField, STR_QtyExpandColumnName);
                qtyFields.Add(fieldSettings.QtyField);
            }
            else
            {
                fieldSettings.QtyField = qtyFields[0];
            }
        }
        /// <summary>
        /// The list fields are replaced with new lowercased lists, so a list handed to a setter is
        /// no longer the live list afterwards; names that differ only by case throw.
        /// </summary>
        private void _RealizeIngoreCase()
        {
            fieldSettings.PtypeIdField = fieldSettings.PtypeIdField.ToLower();
            fieldSettings.ColorIdField = fieldSettings.ColorIdField.ToLower();
            fieldSettings.SizeIdField = fieldSettings.SizeIdField.ToLower();
            fieldSettings.QtyField = fieldSettings.QtyField.ToLower();

            needSubtotalFields = _ChangeListToLower(needSubtotalFields);
            needAverageFields = _ChangeListToLower(needAverageFields);
            qtyFields = _ChangeListToLower(qtyFields);
        }
        private void _ProcessDataTable(DataTable table, out DataTable dtMaster, out DataTable dtStandard, out DataTable dtDetail)
        {
            // _InitFields must run before _GetOtherFields, which compares against the lowercased
            // lists.
            _InitFields();

            _GetOtherFields(table);

            dtMaster = _GetIndexDataTable(DressDisplayMode.Master);
            dtStandard = _GetIndexDataTable(DressDisplayMode.Standard);
            dtDetail = _GetIndexDataTable(DressDisplayMode.Detail);

            int standardIndex = 0;
            int detailIndex = 0;
            int nowIndex = 0;

            int fromIndex;
            int toIndex;
            // Example with rows (P1,red,S), (P1,red,S), (P1,red,M), (P1,blue,S), (P2,red,S)
            // outside Detail mode: detail runs are 0-1, 2, 3 and 4; standard rows cover source 0-2
            // with detail 0-1, 3 with detail 2, and 4 with detail 3; master rows cover P1 with
            // standard 0-1 and P2 with standard 2.
            while (_GetProductIndex(table, nowIndex, out fromIndex, out toIndex))
            {
                nowIndex = toIndex + 1;

                int standardFrom = standardIndex;
                DataRow drMaster = dtMaster.NewRow();
                int colorFromIndex = fromIndex;
                int colorFrom;
                int colorTo;
                while ( _GetProductColorIndex(table, colorFromIndex, out colorFrom, out colorTo))
                {
                    int detailFrom = detailIndex;
                    DataRow drStandard = dtStandard.NewRow();

                    int sizeFromIndex = colorFrom;
                    while (true)
                    {
                        int sizeFromTemp;
                        int sizeToTemp;
                        // In Detail mode every source row becomes its own detail entry, even when
                        // sizes repeat; otherwise adjacent rows with equal product, colour, size
                        // and assistant keys merge into one.
                        if (displayMode == DressDisplayMode.Detail)
                        {
                            //明细模式，一个尺码一行
                            sizeFromTemp = sizeToTemp = sizeFromIndex;
                        }
                        else if (_GetProductSizeIndex(table, sizeFromIndex, out sizeFromTemp, out sizeToTemp))
                        {
                            //非明细模式，相同尺码合并为一行
                        }
                        else
                        {
                            break;
                        }

                        DataRow drDetail = dtDetail.NewRow();
                        //明细详细记录
                        _SetIndexTableRowData(drDetail, table, sizeFromTemp, sizeToTemp, sizeFromTemp, sizeToTemp);
                        dtDetail.Rows.Add(drDetail);
                        detailIndex++;
                        sizeFromIndex = sizeToTemp + 1; 

                        // Moves to the next size run and stops once it passes the end of the
                        // colour run.
                        if (sizeFromIndex > colorTo)
                        {
                            break;
                        }
                    }

                    //标准模式，一个颜色一行
                    _SetIndexTableRowData(drStandard, table, colorFrom, colorTo, detailFrom, detailIndex);

                    // The standard row's child range runs from detailFrom up to detailIndex,
                    // exclusive, as detailed rows were appended.
                    dtStandard.Rows.Add(drStandard);

                    standardIndex++;

                    colorFromIndex = colorTo + 1;
                    if (colorFromIndex > toIndex)
                    {
                        break;
                    }
                }

                // The master row covers the product's source run and the standard rows from
                // standardFrom up to standardIndex, exclusive.
                _SetIndexTableRowData(drMaster, table, fromIndex, toIndex, standardFrom, standardIndex);

                dtMaster.Rows.Add(drMaster);
            }

        }

        /// <summary>
        /// Key values come from the first source row of the range; the child count is subRowCount
        /// minus subRowFromIndex, so callers pass an exclusive end rather than a count.
        /// </summary>
        private void _SetIndexTableRowData(DataRow dr, DataTable dtSource, int fromIndex, int toIndex, int subRowFromIndex, int subRowCount)
        {
            dr[fieldSettings.PtypeIdField] = dtSource.Rows[fromIndex][fieldSettings.PtypeIdField];

            foreach (var item in assistantKeyFields)
            {
                dr[item] = dtSource.Rows[fromIndex][item];
            }

            // Colour and size are written only when this index table has them: colour in Standard,
            // and colour and size in Detail.
            if (dr.Table.Columns.Contains(fieldSettings.ColorIdField))
            {
                dr[fieldSettings.ColorIdField] = dtSource.Rows[fromIndex][fieldSettings.ColorIdField];
            }
            if (dr.Table.Columns.Contains(fieldSettings.SizeIdField))
            {
                dr[fieldSettings.SizeIdField] = dtSource.Rows[fromIndex][fieldSettings.SizeIdField];
            }


            dr[STR_DetailRowIndexField] = fromIndex;
            dr[STR_DetailRowCountField] = toIndex - fromIndex + 1;
            dr[STR_SubRowIndexField] = subRowFromIndex;
            dr[STR_SubRowCountField] = subRowCount - subRowFromIndex;
        }

        /// <summary>
        /// Returns a new list; "Qty" and "qty" in the same list throw.
        /// </summary>
        private IList<string> _ChangeListToLower(IList<string> list)
        {
            IList<string> result = new List<string>();
            foreach (string s in list)
            {
                string ss = s.ToLower();
                if (result.Contains(ss))
                {
                    throw new InvalidOperationException("已经包含名为“" + ss + "”的字段，不能重复添加。");
                }
                result.Add(ss);
            }
            return result;
        }
        private void _GetOtherFields(DataTable table)
        {
            // Every quantity field is appended to needSubtotalFields, mutating that list; any
            // remaining column that is not a key, summed, averaged or priced counts as "other".
            otherFields.Clear();

            foreach (string item in qtyFields)
            {
                if (!needSubtotalFields.Contains(item))
                {
                    needSubtotalFields.Add(item);
                }
            }

            foreach (DataColumn dc in table.Columns)
            {
                if (needSubtotalFields.Contains(dc.ColumnName))
                {
                    continue;
                }
                if (needAverageFields.Contains(dc.ColumnName))
                {
                    continue;
                }
                if (priceFieldsDict.ContainsKey(dc.ColumnName))
                {
                    continue;
                }
                if (dc.ColumnName == fieldSettings.PtypeIdField)
                {
                    continue;
                }
                if (dc.ColumnName == fieldSettings.ColorIdField)
                {
                    continue;
                }
                if (dc.ColumnName == fieldSettings.SizeIdField)
                {
                    continue;
                }
                if (assistantKeyFields.Contains(dc.ColumnName))
                {
                    continue;
                }

                otherFields.Add(dc.ColumnName);
            }

        }

        /// <summary>
        /// Schema: product id and assistant keys as strings, colour for Standard, colour and size
        /// for Detail, then the four int range columns.
        /// </summary>
        private DataTable _GetIndexDataTable(DressDisplayMode ddm)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add(fieldSettings.PtypeIdField, typeof(string));

            foreach (var item in assistantKeyFields)
            {
                dt.Columns.Add(item, typeof(string));
            }

            if (ddm == DressDisplayMode.Standard)
            {
                dt.Columns.Add(fieldSettings.ColorIdField, typeof(string));
            }
            else if (ddm == DressDisplayMode.Detail)
            {
                dt.Columns.Add(fieldSettings.ColorIdField, typeof(string));
                dt.Columns.Add(fieldSettings.SizeIdField, typeof(string));
            }

            dt.Columns.Add(STR_DetailRowIndexField, typeof(int));
            dt.Columns.Add(STR_DetailRowCountField, typeof(int));
            dt.Columns.Add(STR_SubRowIndexField, typeof(int));
            dt.Columns.Add(STR_SubRowCountField, typeof(int));

            return dt;
        }

        /// <summary>
        /// Linear search by exact DataField match; throws when no join is found.
        /// </summary>
        private string GetBaseInfoTypeName(string fieldName)
        {
            XWBaseInfoJoin join = null;

            foreach (XWBaseInfoJoin item in baseInfoJoins)
            {
                if (item.DataField == fieldName)
                {
                    join = item;
                    break;
                }
            }

            if (join == null)
            {
                throw new InvalidOperationException(string.Format("DataField为{0}的基本信息没有找到。", fieldName));
            }

            return join.TypeName;
        }

        private void SetFirstRowSizeInfoList(DataTable dt, Int32 index)
        {
            // Applies only in Standard mode when the size-list column exists; an index of 0 or
            // less is left as is.
            if (displayMode != DressDisplayMode.Standard || !dt.Columns.Contains(STR_SizeInfoListField))
            {
                return;
            }

            if (index <= 0)
            {
                return;
            }

            // A row that already has a list copies its own value; otherwise it takes the list from
            // the nearest earlier row that has one.
            dt.Rows[index][STR_SizeInfoListField] = dt.Rows[GetFirstRowIndex(dt, index)][STR_SizeInfoListField];
        }

        /// <summary>
        /// Walks back while the cell is null and stops at row 0 whatever that row holds.
        /// </summary>
        private static int GetFirstRowIndex(DataTable dt, int index)
        {
            while (index>0)
            {
                DataRow dr = dt.Rows[index];

                Object sizeInfoList = dr[STR_SizeInfoListField]; 

                if (sizeInfoList == null || sizeInfoList == DBNull.Value)
                {
                    index--;
                    continue;
                }

                break;
            }

            return index;
        }

        /// <summary>
        /// Returns the position of the size id in the list by string comparison; a null list or a
        /// missing id throws.
        /// </summary>
        private int _GetSizeIndex(IList sizeInfoList, string sizeid)
        {
            if (sizeInfoList == null)
            {
                throw new InvalidOperationException("尺码缓存列表为空。");
            }
            for (int i = 0; i < sizeInfoList.Count; i++)
            {
                IHashObject item = (IHashObject)sizeInfoList[i];
                if (item.GetValue<string>(STR_SizeidField) == sizeid)
                {
                    return i;
                }
            }
            throw new InvalidOperationException(string.Format("尺码ID为{0}对应的缓存没有找到。", sizeid));
        }

        /// <summary>
        /// Returns the size name, null when the id is not found, and "" when the list is null.
        /// </summary>
        private string _GetSizeName(IList sizeInfoList, string sizeid)
        {
            if (sizeInfoList == null)
            {
                return "";
            }
            string stdname = null;
            for (int i = 0; i < sizeInfoList.Count; i++)
            {
                IHashObject item = (IHashObject)sizeInfoList[i];
                if (item.GetValue<string>(STR_SizeidField) == sizeid)
                {
                    stdname = item.GetValue<string>(STR_SizenameField);
                    break;
                }
            }
            return stdname;
        }

        private DataTable _JoinBase(DataTable table)
        {
            // SourceTable must be set before JoinBaseInfo runs.
            PagerHelper.SourceTable = table;
            DataTable joinTable = PagerHelper.JoinBaseInfo();
            return joinTable;
        }
        
        /// <summary>
        /// Same columns as the input, with one aggregated row for each adjacent run of equal
        /// product, colour and size.
        /// </summary>
        private DataTable _GetDetailDataTable(DataTable dtOriginal)
        {
            DataTable dt = new DataTable();
            foreach (DataColumn dc in dtOriginal.Columns)
            {
                dt.Columns.Add(dc.ColumnName, dc.DataType, dc.Expression);
            }

            int fromIndex;
            int toIndex;
            int nowIndex = 0;
            while (_GetProductSizeIndex(dtOriginal, nowIndex, out fromIndex, out toIndex))
            {
                _AppendTotalRow(dtOriginal, fromIndex, toIndex, dt);
                nowIndex = toIndex + 1;
            }

            return dt;
        }

        private DataTable _GetStandardReturnTable(DataTable dtSource)
        {
            DataTable drTable = GetStandardInitTable(dtSource);
            // Reset so that each build recomputes the widest size list from scratch.
            maxStandardSizeCount = 0;

            for (int i = 0; i < _DtMaster.Rows.Count; i++)
            {
                int index = (int)_DtMaster.Rows[i][STR_SubRowIndexField];
                int colorCount = (int)_DtMaster.Rows[i][STR_SubRowCountField];

                IList sizeInfoList = null;
                // The size list comes from different cache worker calls for reporting and for
                // interactive use.
                if (IsReporting)
                {
                    sizeInfoList = CacheWorker.GetSizeList((string)_DtMaster.Rows[i][fieldSettings.PtypeIdField]);
                }
                else
                {
                    sizeInfoList = CacheWorker.GetSizeListFromPtype((string)_DtMaster.Rows[i][fieldSettings.PtypeIdField]);
                }
                // Shallow copy whose items are the same IHashObject objects as sizeInfoList, so
                // the "…Total" keys written through it appear on those items.
                IList totalList = new ArrayList(sizeInfoList);

                // Widens the table only when this product has more sizes than any earlier one;
                // sizes S, M, L give qty_0 to qty_2.
                if (sizeInfoList.Count > maxStandardSizeCount)
                {
                    _CheckSizeColumn(drTable, sizeInfoList.Count);
                    maxStandardSizeCount = sizeInfoList.Count;
                }

                // One output row for each colour row of this product in _DtStandard.
                for (int j = index; j < index + colorCount; j++)
                {
                    //每个尺码的数量
                    DataRow dr = drTable.NewRow();
                    _SetStandardReturnTableRow(dr, dtSource, i, j, sizeInfoList, totalList);
                    drTable.Rows.Add(dr);
                }
            }

            return drTable;
        }

        /// <summary>
        /// _SetRowData sums and copies values over the colour's source rows; the product's first
        /// colour row also gets _rowNo, and every row gets the product id, size list and colour.
        /// </summary>
        private void _SetStandardReturnTableRow(DataRow dr, DataTable dtSource, int i, int j, IList sizeInfoList, IList totalList)
        {

            int subIndex = (int)_DtMaster.Rows[i][STR_SubRowIndexField];

            int detailIndex = (int)_DtStandard.Rows[j][STR_DetailRowIndexField];
            int detailCount = (int)_DtStandard.Rows[j][STR_DetailRowCountField];

            _SetRowData(dtSource, detailIndex, detailIndex + detailCount - 1, dr);

            if (j == subIndex)
            {
                dr[fieldSettings.PtypeIdField] = dtSource.Rows[detailIndex][fieldSettings.PtypeIdField];
                dr[STR_SizeInfoListField] = sizeInfoList;
                dr[STR_RowNoField] = i + 1;
            }

            dr[fieldSettings.PtypeIdField] = dtSource.Rows[detailIndex][fieldSettings.PtypeIdField];
            dr[STR_SizeInfoListField] = sizeInfoList;
            dr[fieldSettings.ColorIdField] = dtSource.Rows[detailIndex][fieldSettings.ColorIdField];

            _SetStandardReturnTableRowDetail(dtSource, sizeInfoList, totalList, j, dr);

        }

        /// <summary>
        /// For each detail entry in the colour, the size id is zero-padded to five characters ("12"
        /// becomes "00012") and looked up; the summed quantity goes into the prefix_sizeindex
        /// column, such as "qty_2", and into that size item's "&lt;field&gt;Total".
        /// </summary>
        private void _SetStandardReturnTableRowDetail(DataTable dtSource, IList sizeInfoList, IList totalList, int j, DataRow dr)
        {
            int detailIdx = (int)_DtStandard.Rows[j][STR_SubRowIndexField];
            int detailCount = (int)_DtStandard.Rows[j][STR_SubRowCountField];
            for (int x = detailIdx; x < detailIdx + detailCount; x++)
            {
                int index = x - detailIdx;

                int detailDrIndex = (int)_DtDetail.Rows[x][STR_DetailRowIndexField];
                int detailDrCount = (int)_DtDetail.Rows[x][STR_DetailRowCountField];

                string sizeid = (string)_DtDetail.Rows[x][fieldSettings.SizeIdField];
                sizeid = sizeid.PadLeft(5, '0');
                int sizeindex = _GetSizeIndex(sizeInfoList, sizeid);

                foreach (var item in qtyFieldsDict)
                {
                    decimal dtempQty = GetFieldTotal(dtSource, detailDrIndex, detailDrCount, item.Key);
                    dr[_GetExpandFieldName(item.Value, sizeindex)] = dtempQty;
                    _SetTotalValue(totalList, sizeindex, dtempQty, item.Key);
                }
            }
        }

        /// <summary>
        /// Fills a product subtotal row: sums subtotal fields over the product's source rows,
        /// copies each size slot from the size items' "&lt;field&gt;Total" keys, and marks the row
        /// with "小计" and _type = 1.
        /// </summary>
        private void _SetStandardTotalRow(DataRow drTotal, DataTable dtSource, int i, IList totalList)
        {
            //先根据分类求取列业务数据
            DataTable dtMaster = _DtMaster;
            int index = (int)dtMaster.Rows[i][STR_DetailRowIndexField];
            int colorCount = (int)dtMaster.Rows[i][STR_DetailRowCountField];

            _SetRowTotalData(dtSource, index, index + colorCount - 1, drTotal);

            for (int j = 0; j < totalList.Count; j++)
            {
                foreach (var item in qtyFieldsDict)
                {
                    IHashObject field = totalList[j] as IHashObject;
                    string fieldname = String.Format("{0}Total", item.Key);
                    drTotal[_GetExpandFieldName(item.Value, j)] = field.GetValue<decimal>(fieldname);
                }
            }

            drTotal[fieldSettings.PtypeIdField] = "小计";
            drTotal[STR_TypeField] = INT_TotalRowType;
        }

        /// <summary>
        /// Builds a product subtotal row on the given table using the "qtyExpand_j" columns and
        /// each size item's "Total" key.
        /// </summary>
        private DataRow _GetStandardTotalRow(DataTable dtSource, DataTable dt, int i, IList totalList)
        {
            //先分类，后计算
            DataTable dtMaster = _DtMaster;
            int index = (int)dtMaster.Rows[i][STR_DetailRowIndexField];
            int colorCount = (int)dtMaster.Rows[i][STR_DetailRowCountField];

            DataRow drTotal = dt.NewRow();
            _SetRowData(dtSource, index, index + colorCount - 1, drTotal);

            for (int j = 0; j < totalList.Count; j++)
            {
                IHashObject field = totalList[j] as IHashObject;
                drTotal[_GetExpandFieldName(j)] = field.GetValue<decimal>("Total");
            }

            drTotal[fieldSettings.PtypeIdField] = "小计";
            drTotal[STR_TypeField] = INT_TotalRowType;

            return drTotal;
        }

        /// <summary>
        /// Standard schema: source columns except size id and price columns, plus size-list,
        /// row-number and type columns; price columns are appended as decimal, and expanded size
        /// columns are added later.
        /// </summary>
        private DataTable GetStandardInitTable(DataTable dtSource)
        {
            DataTable dt = new DataTable();
            foreach (DataColumn dc in dtSource.Columns)
            {
                if (dc.ColumnName == fieldSettings.SizeIdField)
                {
                    continue;
                }
                if (priceFieldsDict.ContainsKey(dc.ColumnName.ToLower()))
                {
                    continue;
                }
                dt.Columns.Add(dc.ColumnName, dc.DataType, dc.Expression);
            }

            dt.Columns.Add(STR_SizeInfoListField, typeof(IList));
            dt.Columns.Add(STR_RowNoField, typeof(int));
            dt.Columns.Add(STR_TypeField, typeof(int));
            CheckColumnContain(dt);
            return dt;
        }

        private static string _GetExpandFieldName(int index)
        {
            return _GetExpandFieldName(STR_QtyExpandColumnName, index);
        }

        private static string _GetExpandFieldName(string expandName, int index)
        {
            return String.Format("{0}_{1}", expandName, index);
        }

        /// <summary>
        /// An empty prefix makes the key plain "Total".
        /// </summary>
        private void _SetTotalValue(IList list, int index, decimal dTotal)
        {
            _SetTotalValue(list, index, dTotal, "");
        }
        /// <summary>
        /// An index beyond the list is ignored; otherwise the value is added to the item's
        /// "&lt;qtyField&gt;Total", starting from 0, so adding 5 and then 3 to "nqty" leaves
        /// nqtyTotal at 8.
        /// </summary>
        private void _SetTotalValue(IList list, int index, decimal dTotal, string qtyField)
        {
            if (index >= list.Count)
            {
                return;
            }
            IHashObject item = list[index] as IHashObject;
            decimal dtemp = 0;
            string field = qtyField + "Total";
            if (item.ContainsKey(field))
            {
                dtemp = item.GetValue<decimal>(field);
            }
            dtemp += dTotal;
            item[field] = dtemp;
        }
        /// <summary>
        /// Adds any missing decimal prefix_i column for i below maxSizeCount and leaves existing
        /// columns as they are.
        /// </summary>
        private void _CheckSizeColumn(DataTable table, int maxSizeCount)
        {
            for (int i = 0; i < maxSizeCount; i++)
            {
                foreach (var item in qtyFieldsDict)
                {
                    string sizeqtyname = _GetExpandFieldName(item.Value, i);
                    if (!table.Columns.Contains(sizeqtyname))
                    {
                        table.Columns.Add(sizeqtyname, typeof(decimal));
                    }
                }
            }
        }
        /// <summary>
        /// Detail schema: source columns except price columns, plus row-number and type columns;
        /// the master, standard and detail ranges are then walked to emit one row per detail entry.
        /// </summary>
        private DataTable _GetDetailReturnTable(DataTable dtSource)
        {
            DataTable drTable = new DataTable();
            foreach (DataColumn dc in dtSource.Columns)
            {
                if (priceFieldsDict.ContainsKey(dc.ColumnName))
                {
                    continue;
                }
                drTable.Columns.Add(dc.ColumnName, dc.DataType, dc.Expression);
            }
            drTable.Columns.Add(STR_RowNoField, typeof(int));
            drTable.Columns.Add(STR_TypeField, typeof(int));
            CheckColumnContain(drTable);
            for (int i = 0; i < _DtMaster.Rows.Count; i++)
            {
                _AppendDetailReturnTableRowByMaster(dtSource, drTable, i);
            }
            return drTable;
        }

        private void _AppendDetailReturnTableRowByMaster(DataTable dtSource, DataTable dt, int i)
        {
            int index = (int)_DtMaster.Rows[i][STR_SubRowIndexField];
            int colorCount = (int)_DtMaster.Rows[i][STR_SubRowCountField];
            for (int j = index; j < index + colorCount; j++)
            {
                int indexsize = (int)_DtStandard.Rows[j][STR_SubRowIndexField];
                int sizeCount = (int)_DtStandard.Rows[j][STR_SubRowCountField];
                for (int k = indexsize; k < indexsize + sizeCount; k++)
                {
                    DataRow dr = dt.NewRow();
                    _SetDetailReturnTableRow(dr, dtSource, i, j, k);
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// The product id and _rowNo are set only on a product's first row, and the colour only on
        /// each colour's first size row; with totals off, every row also gets the product id and
        /// colour. The size is always set.
        /// </summary>
        private void _SetDetailReturnTableRow(DataRow dr, DataTable dtSource, int i, int j, int k)
        {
            int subIndex = (int)_DtMaster.Rows[i][STR_SubRowIndexField];
            int standardIndex = (int)_DtStandard.Rows[j][STR_SubRowIndexField];
            int standardIndex2 = k - standardIndex;
            int detailIndex = (int)_DtDetail.Rows[k][STR_DetailRowIndexField];
            int detailCount = (int)_DtDetail.Rows[k][STR_DetailRowCountField];

            if (k == standardIndex)
            {
                if (j == subIndex)
                {
                    dr[fieldSettings.PtypeIdField] = dtSource.Rows[detailIndex][fieldSettings.PtypeIdField];
                    dr[STR_RowNoField] = i + 1;
                }

                dr[fieldSettings.ColorIdField] = dtSource.Rows[detailIndex][fieldSettings.ColorIdField];
            }

            // 合计时列处理
            if (!showTotal)
            {
                dr[fieldSettings.PtypeIdField] = dtSource.Rows[detailIndex][fieldSettings.PtypeIdField];
                dr[fieldSettings.ColorIdField] = dtSource.Rows[detailIndex][fieldSettings.ColorIdField];
            }

            dr[fieldSettings.SizeIdField] = dtSource.Rows[detailIndex][fieldSettings.SizeIdField];

            _SetRowData(dtSource, detailIndex, detailIndex + detailCount - 1, dr);

        }

        private void _SetDetailReturnTableTotalRow(DataRow drTotal, DataTable dtSource, int i)
        {
            int detailIndex = (int)_DtMaster.Rows[i][STR_DetailRowIndexField];
            int detailCount = (int)_DtMaster.Rows[i][STR_DetailRowCountField];
            _SetRowTotalData(dtSource, detailIndex, detailIndex + detailCount - 1, drTotal);
            drTotal[fieldSettings.PtypeIdField] = "小计";
            drTotal[STR_TypeField] = INT_TotalRowType;
        }

        /// <summary>
        /// Master schema drops colour, size and price columns, and each master index row yields one
        /// aggregated row over that product's source rows.
        /// </summary>
        private DataTable _GetMasterReturnTable(DataTable dtSource)
        {
            DataTable dt = new DataTable();
            foreach (DataColumn dc in dtSource.Columns)
            {
                if (dc.ColumnName == fieldSettings.ColorIdField || dc.ColumnName == fieldSettings.SizeIdField)
                {
                    continue;
                }
                if (priceFieldsDict.ContainsKey(dc.ColumnName))
                {
                    continue;
                }
                dt.Columns.Add(dc.ColumnName, dc.DataType, dc.Expression);
            }
            CheckColumnContain(dt);
            for (int i = 0; i < _DtMaster.Rows.Count; i++)
            {
                int fromIndex = (int)_DtMaster.Rows[i][STR_DetailRowIndexField];
                int toIndex = (int)_DtMaster.Rows[i][STR_DetailRowCountField];
                _AppendTotalRow(dtSource, fromIndex, fromIndex + toIndex - 1, dt);
            }
            return dt;
        }

        /// <summary>
        /// Each price column is removed and added again as decimal, so it ends up decimal and last
        /// regardless of its source type.
        /// </summary>
        private void CheckColumnContain(DataTable dataTable)
        {
            foreach (var expression in priceFieldsDict)
            {
                if (dataTable.Columns.Contains(expression.Value.PriceField))
                {
                    dataTable.Columns.Remove(expression.Value.PriceField);
                }
                dataTable.Columns.Add(new DataColumn(expression.Value.PriceField, typeof (decimal)));
            }
        }

        /// <summary>
        /// Takes the product id from the range's first row, then fills the aggregates.
        /// </summary>
        private void _AppendTotalRow(DataTable dtSource, int fromIndex, int toIndex, DataTable dtTarget)
        {
            DataRow newDataRow = dtTarget.NewRow();
            //合并某些基本信息
            newDataRow[fieldSettings.PtypeIdField] = dtSource.Rows[fromIndex][fieldSettings.PtypeIdField];

            _SetRowData(dtSource, fromIndex, toIndex, newDataRow);
            dtTarget.Rows.Add(newDataRow);
        }

        /// <summary>
        /// The compute table holds only this range plus "&lt;field&gt;_Total" = field × quantity
        /// columns for the averaged fields.
        /// </summary>
        private void _SetRowData(DataTable dtSource, int fromIndex, int toIndex, DataRow drNew)
        {
            DataTable dt = _GetComputeTable(dtSource, fromIndex, toIndex);

            _SetRowTotalData(dt, drNew);
            
            //计算平均成本（单价,单位成本）
            for (int i = 0; i < needAverageFields.Count; i++)
            {
                if (drNew.Table.Columns.Contains(needAverageFields[i]))
                {
                    //数量和销售金额,零为处理（SUM(npricejd * nqty)/SUM(npricejd)）
                    decimal qty = Convert.ToDecimal(dt.Compute(String.Format("SUM({0})", fieldSettings.QtyField), ""));

                    if (Convert.ToDecimal(0).Equals(qty))
                        drNew[needAverageFields[i]] = dt.Compute(String.Format("SUM({0}_Total) /Count({0})", needAverageFields[i]), "");
                    else
                        drNew[needAverageFields[i]] = dt.Compute(String.Format("SUM({0}_Total) /SUM({1})", needAverageFields[i], fieldSettings.QtyField), "");

                }
            }

            foreach (var expression in priceFieldsDict)
            {
                //设置列
                if(!dt.Columns.Contains(expression.Value.PriceField))
                    dt.Columns.Add(new DataColumn(expression.Value.PriceField, typeof (decimal)));

                // Price = SUM(total) / SUM(qty), or 0 when the quantity sum is 0; totals 100 and
                // 50 with quantities 3 and 2 give 30.
                decimal totalprice = Convert.ToDecimal(dt.Compute(String.Format("SUM({0})", expression.Value.TotalField), ""));
                decimal totalQty = Convert.ToDecimal(dt.Compute(String.Format("SUM({0})", expression.Value.QtyField), ""));
                if (Convert.ToDecimal(0).Equals (totalQty))
                    drNew[expression.Value.PriceField] = 0;
                else
                    drNew[expression.Value.PriceField] = totalprice/totalQty;

            }

            // Non-aggregated columns and assistant keys take the values of the range's first
            // source row.
            for (int i = 0; i < otherFields.Count; i++)
            {
                drNew[otherFields[i]] = dtSource.Rows[fromIndex][otherFields[i]];
            }

            foreach (var item in assistantKeyFields)
            {
                drNew[item] = dtSource.Rows[fromIndex][item];
            }
        }

        private void _SetRowTotalData(DataTable dtSource, int fromIndex, int toIndex, DataRow drNew)
        {
            DataTable dt = _GetComputeTable(dtSource, fromIndex, toIndex);
            _SetRowTotalData(dt, drNew);
        }
        /// <summary>
        /// Only subtotal fields present in the target table are summed.
        /// </summary>
        private void _SetRowTotalData(DataTable dt, DataRow drNew)
        {
            for (int i = 0; i < needSubtotalFields.Count; i++)
            {
                if (drNew.Table.Columns.Contains(needSubtotalFields[i]))
                {
                    drNew[needSubtotalFields[i]] = dt.Compute(String.Format("SUM({0})", needSubtotalFields[i]), "");
                }
            }
        }
        /// <summary>
        /// The clone keeps the schema and the row range is inclusive; each averaged field gets a
        /// double expression column for field × quantity.
        /// </summary>
        private DataTable _GetComputeTable(DataTable dtSource, int fromIndex, int toIndex)
        {
            DataTable dt = dtSource.Clone();
            for (int i = fromIndex; i <= toIndex; i++)
            {
                dt.ImportRow(dtSource.Rows[i]);
            }

            for (int i = 0; i < needAverageFields.Count; i++)
            {
                if (dtSource.Columns.Contains(needAverageFields[i]))
                {
                    DataColumn dc = dt.Columns.Add(needAverageFields[i] + "_Total", typeof(double));
                    dc.Expression = String.Format("{0}*{1}", needAverageFields[i], fieldSettings.QtyField);
                }
            }

            return dt;
        }

        /// <summary>
        /// Finds the run around nowIndex whose product id and assistant keys match; callers pass
        /// the row after the previous run, so the run starts at nowIndex, and false means nowIndex
        /// is past the table.
        /// </summary>
        private bool _GetProductIndex(DataTable dt, int nowIndex, out int fromIndex, out int toIndex)
        {
            fromIndex = nowIndex;
            toIndex = nowIndex;

            if (!DataTableWorker.CheckDataTableBoundary(dt, nowIndex))
            {
                return false;
            }

            DataRow drNow = dt.Rows[nowIndex];

            fromIndex = fromIndex - 1;

            while (fromIndex > 0)
            {
                if (!DataTableWorker.CheckFieldSame(drNow, dt.Rows[fromIndex], fieldSettings.PtypeIdField))
                {
                    break;
                }

                if (!DataTableWorker.CheckFieldsSame(drNow, dt.Rows[fromIndex],assistantKeyFields))
                {
                    break;
                }

                fromIndex = fromIndex - 1;
            }
            //刚才最后一次减1了，应在此加1
            fromIndex = fromIndex + 1;

            toIndex = toIndex + 1;

            while (toIndex < dt.Rows.Count)
            {
                if (!DataTableWorker.CheckFieldSame(drNow, dt.Rows[toIndex], fieldSettings.PtypeIdField))
                {
                    break;
                }
                if (!DataTableWorker.CheckFieldsSame(drNow, dt.Rows[toIndex], assistantKeyFields))
                {
                    break;
                }
                toIndex = toIndex + 1;
            }

            toIndex = toIndex - 1;

            return true;
        }

        /// <summary>
        /// Same scan keyed on product, colour, size and assistant keys; an out-of-range index
        /// compares unequal, so both scans stop at the table edges.
        /// </summary>
        private bool _GetProductSizeIndex(DataTable dt, int nowIndex, out int fromIndex, out int toIndex)
        {
            fromIndex = nowIndex;
            toIndex = nowIndex;

            if (!DataTableWorker.CheckDataTableBoundary(dt, nowIndex))
            {
                return false;
            }

            fromIndex = fromIndex - 1;

            while (_CheckProductAndSizeSame(dt, nowIndex, fromIndex))
            {
                fromIndex = fromIndex - 1;
            }
            //刚才最后一次减1了，应在此加1
            fromIndex = fromIndex + 1;

            toIndex = toIndex + 1;

            while (_CheckProductAndSizeSame(dt, nowIndex, toIndex))
            {
                toIndex = toIndex + 1;
            }

            toIndex = toIndex - 1;

            return true;
        }

        /// <summary>
        /// Same scan keyed on product, colour and assistant keys.
        /// </summary>
        private bool _GetProductColorIndex(DataTable dt, int nowIndex, out int fromIndex, out int toIndex)
        {
            fromIndex = nowIndex;
            toIndex = nowIndex;

            if (!DataTableWorker.CheckDataTableBoundary(dt, nowIndex))
            {
                return false;
            }

            fromIndex = fromIndex - 1;

            while (_CheckProductAndColorSame(dt, nowIndex, fromIndex))
            {
                fromIndex = fromIndex - 1;
            }
            //刚才最后一次减1了，应在此加1
            fromIndex = fromIndex + 1;

            toIndex = toIndex + 1;

            while (_CheckProductAndColorSame(dt, nowIndex, toIndex))
            {
                toIndex = toIndex + 1;
            }

            toIndex = toIndex - 1;

            return true;
        }

        // 当两条记录的商品、颜色、尺码相同时，返回为真
        private bool _CheckProductAndSizeSame(DataTable dt, int indexA, int indexB)
        {
            if (!_CheckProductAndColorSame(dt, indexA, indexB))
            {
                return false;
            }

            if (!_CheckSame(dt, indexA, indexB, fieldSettings.SizeIdField))
            {
                return false;
            }
            return true;
        }

        // 当两条记录的商品、颜色相同时，返回为真
        private bool _CheckProductAndColorSame(DataTable dt, Int32 indexA, Int32 indexB)
        {
            if (!_CheckSame(dt, indexA, indexB, fieldSettings.PtypeIdField))
            {
                return false;
            }

            if (!_CheckSame(dt, indexA, indexB, fieldSettings.ColorIdField))
            {
                return false;
            }
            return CheckAssistantKeySame(dt, indexA, indexB);
        }

        /// <summary>
        /// 检查辅助键是否相同
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="indexA"></param>
        /// <param name="indexB"></param>
        /// <returns></returns>
        private bool CheckAssistantKeySame(DataTable dt, Int32 indexA, Int32 indexB)
        {
            foreach (String field in assistantKeyFields)
            {
                if(!_CheckSame(dt,indexA,indexB,field)) return false;
            }
            return true;
        }

        /// <summary>
        /// Either index out of range counts as different.
        /// </summary>
        private bool _CheckSame(DataTable dt, int indexA, int indexB, string fieldName)
        {
            if (!DataTableWorker.CheckDataTableBoundary(dt, indexA))
            {
                return false;
            }

            if (!DataTableWorker.CheckDataTableBoundary(dt, indexB))
            {
                return false;
            }

            DataRow drA = dt.Rows[indexA];
            DataRow drB = dt.Rows[indexB];

            return DataTableWorker.CheckFieldSame(drA, drB, fieldName);
        }

        /// <summary>
        /// True only when _type holds the Int32 value 1; any other non-null type in the cell fails
        /// the cast.
        /// </summary>
        private static bool InternalIsTotalRow(DataRow dr)
        {
            if (dr[STR_TypeField] == DBNull.Value || dr[STR_TypeField] == null)
            {
                return false;
            }
            Int32 intType = (Int32)dr[STR_TypeField];
            if (intType == INT_TotalRowType)
            {
                return true;
            }
            return false;
        }

        // 获取某个商品的（相同颜色的）和
        private static decimal GetFieldTotal(DataTable table, int fromIndex,int rowCount, string field)
        {
            using (DataTable dtTemp = DataTableWorker.GetSubTable(table,fromIndex,fromIndex+rowCount-1))
            {
                decimal dtotal = (decimal)dtTemp.Compute(String.Format("SUM({0})", field), "");
                return dtotal;
            }
        }
        #endregion 

        #region IPagerDataColumnExpands

        /// <summary>
        /// In reporting Standard mode, each quantity prefix becomes one expansion listing prefix_0
        /// to prefix_{max-1}, with captions equal to the field names.
        /// </summary>
        void IPagerDataColumnExpands.ExpandColumns(ColumnExpandInfoList list)
        {
            if (IsReporting && displayMode == DressDisplayMode.Standard)
            {
                foreach (var item in qtyFieldsDict)
                {
                    ColumnExpandInfo info = new ColumnExpandInfo();
                    info.Name = item.Value;

                    for (int i = 0; i < maxStandardSizeCount; i++)
                    {
                        info.Captions.Add(_GetExpandFieldName(item.Value,i));
                        info.DataFields.Add(_GetExpandFieldName(item.Value,i));

                    }
                    list.Add(info);
                }
            }
        }

        #endregion

        /// <summary>
        /// Price, quantity and total column names for one price; the price is derived per group as
        /// SUM(total) / SUM(qty).
        /// </summary>
        [Serializable]
        internal struct PriceExpression
        {
            public String PriceField;
            public string QtyField;
            public String TotalField;
        }

        private String startMergeField;

        /// <summary>
        /// Index tables rebuilt by _ProcessDataTable on each load and read by the per-mode
        /// builders; they are not serialized.
        /// </summary>
        [NonSerialized]
        private DataTable _DtStandard;
        [NonSerialized]
        private DataTable _DtDetail;
        [NonSerialized]
        private DataTable _DtMaster;

        /// <summary>
        /// Page window from the last GetItemList call; not serialized, so it is zero after the
        /// object is restored.
        /// </summary>
        [NonSerialized]
        private int returnFirst;

        [NonSerialized]
        private int returnCount;
    }
}
