/*
 * Runs a report screen that puts an embedded common query pane beside a tabbed result grid and
 * chart. SetForm changes the layout: it moves the grid's outer block into a new horizontal
 * container next to a 350-wide query block that holds a Run control. Initialize then reads the
 * module id, time ranges and data-source key from ServerContext, names the form and hooks the
 * grid, tab, chart and button events. When the embedded query action performs a query, its
 * generated parameters are kept in PrevQueryParams. DoQuery, server-side sorting, chart requests
 * and level navigation all reuse those parameters. Initialize only points the pane at its query
 * page when SetForm has already created the pane.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.vch;
using CarpaServer.SysUtils.Proxy;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Windows;
using CarpaClient.Utils;
using System.Windows.Media;
using Control = System.Windows.Controls.Control;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGridLength = System.Windows.Controls.DataGridLength;
using SelneFen.Controls;

namespace CarpaClient.SysUtils
{
    /// <summary>
    /// Generic over the form type and a report service proxy that must have a parameterless
    /// constructor. Subclasses supply the concrete controls through the abstract properties and
    /// fill in the query and column hooks.
    /// </summary>
    public abstract class ReportActionBase<TForm, TService> : FzDrpButtonBaseAction<TForm, TService>
        where TForm : Galbenia.Windows.Controls.Form
        where TService : ReportServiceBaseProxy, new()
    {
        public ReportActionBase(TForm form) : base(form) { }
        public ReportActionBase() { }
        /// <summary>
        /// Read from ServerContext in Initialize. The query pane receives this range through
        /// CreateInitQueryValues when it initializes.
        /// </summary>
        private HashObject _initTimeRange = null;
        /// <summary>
        /// Read from ServerContext in Initialize and only exposed to subclasses through
        /// OprTimeRange.
        /// </summary>
        private HashObject _oprTimeRange = null;
        /// <summary>
        /// Maps a grid data field to its initial visibility. Form_Loaded replays each entry through
        /// ChangeRptGridColumnVisibleState, so entries must be added before the form finishes
        /// loading.
        /// </summary>
        private Dictionary<String, Boolean> _rptGridColInitVisibleStateRegister = new Dictionary<string, bool>();
        #region properties
        /// <summary>
        /// The abstract control accessors are read from SetForm onward, so Grid must already
        /// resolve to a control placed in the layout when SetForm runs.
        /// </summary>
        protected abstract Label FormHeaderLabel { get; }
        protected abstract DropDownEdit QuerySchemaSelector { get; }
        protected abstract PageControl TabControl { get; }
        protected abstract XWGrid Grid { get; }
        protected abstract RadioButtonList GridDisplayModeSelector { get; }
        protected abstract DropDownEdit ChartXSelector { get; }
        protected abstract XWGrid ChartYSelector { get; }
        protected abstract RadioButtonList ChartModeSelector { get; }
        protected abstract Button ViewChartButton { get; }
        protected abstract Chart Chart { get; }

        /// <summary>
        /// Null means the report has no total checkbox, and every use below checks for null first.
        /// </summary>
        protected virtual CheckBox TotalSelector { get { return null; } }
        /// <summary>
        /// Sent as __IsSelfCacheDS__ with every grid and chart request that DoQuery builds.
        /// </summary>
        protected virtual bool RequireCacheSourceData { get { return true; } }

        protected abstract Galbenia.Windows.Controls.XWPrintButton PrintButtion { get; }

        /// <summary>
        /// Level navigation reads the keys LevelID and BaseTypeName from it, and Initialize reads
        /// IsShow. A null value only counts as IsShow false in Initialize.
        /// </summary>
        protected virtual IHashObject TypeLevelConfig { get; set; }

        /// <summary>
        /// Moves the grid back up one level of the type hierarchy; PreBtn_Click and NextBtn_Click
        /// set whether it is enabled.
        /// </summary>
        protected abstract Button preBtn { get; }

        /// <summary>
        /// Drills the grid down to the children of the selected row through the ParentID query
        /// parameter.
        /// </summary>
        protected abstract Button nextBtn { get; }

        protected HashObject InitTimeRange { get { return _initTimeRange; } }

        protected HashObject OprTimeRange { get { return _oprTimeRange; } }

        /// <summary>
        /// The account set's digit and rounding settings, which the report pages round their
        /// quantities, prices and totals with.
        /// </summary>
        protected DalreMex.SysUtils.DataDigits DataDigits { get { return AppUtils.DataDigits; } }

        /// <summary>
        /// Sent as __DataProcName__ in both the grid request and the chart request. The base value
        /// is an empty string.
        /// </summary>
        protected virtual string DataProcName { get { return ""; } }

        protected string PriceTypeField { get; set; }

        /// <summary>
        /// Comes from ServerContext "__DsKey__" in Initialize and is passed back as __DsKey__ on
        /// every DoQuery request.
        /// </summary>
        private string _dataSourceKey = null;

        #endregion

        #region init query related function
        /// <summary>
        /// SetForm calls this after the query pane is embedded and before the grid's sort hook is
        /// attached.
        /// </summary>
        protected abstract void InitRptGridColumns(XWGrid grid);

        /// <summary>
        /// The one-argument overloads run once in Initialize. The overloads that take queryParams
        /// run from DoQuery on every grid query, so they can rebuild the choices from the current
        /// filter.
        /// </summary>
        public virtual void InitChartXSelectorItems(DropDownEdit selector)
        {
            // 可重载的，在这个方法里面添加横轴下拉框的初始能选显示内容。
        }

        public virtual void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            // 可重载的，在这个方法里面添加横轴下拉框的初始能选显示内容。
        }
        public virtual void InitChartYSelectorItems(XWGrid grid)
        {
            // 可重载的，在这个方法里面添加纵轴下拉框的初始能选显示控件数据源。
        }
        public virtual void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            // 可重载的，在这个方法里面添加纵轴下拉框的初始能选显示控件数据源。
        }
        /// <summary>
        /// _ExtInitializer calls this with PrevQueryParams, which is null before the first query,
        /// and the initial time range. The result is loaded into the query pane's controls.
        /// </summary>
        protected abstract IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange);

        protected abstract HashObject CreateParamsByQuerySchema(IList list, HashObject timeRange);

        /// <summary>
        /// The last check in the built-in validator, run only after the distribution, dimension and
        /// date-pair checks have passed. Its result decides whether the query values are accepted.
        /// </summary>
        protected virtual bool ValidationQueryValue(Dictionary<String, Control> queryControlDict, Dictionary<String, CheckBox> queryCheckBoxDict)
        {
            return true;
        }
        /// <summary>
        /// Runs when the embedded query action initializes its items, through the
        /// _QueryItemExtHandler adapter.
        /// </summary>
        protected virtual void QueryItemExtHandler(Dictionary<String, Control> queryControlDict, Dictionary<String, CheckBox> queryCheckBoxDict)
        {
            //可选的初始化查询窗口的函数
        }
        protected virtual void ChangeQueryItem(Dictionary<String, Control> queryControlDict, Dictionary<String, CheckBox> queryCheckBoxDict)
        {
            //可选的车泉查询窗口脚本函数
        }
        protected virtual void ChanagingQueryItem(Dictionary<String, Control> queryControlDict, Dictionary<String, CheckBox> queryCheckBoxDict)
        {
        }
        protected virtual void UpdateQueryItem(List<HashObject> QueryItems)
        {

        }
        /// <summary>
        /// These adapters wrap the void hooks into the Boolean delegates that CommonQueryAction
        /// expects. They always return true, so the hooks themselves cannot reject anything.
        /// </summary>
        private Boolean _QueryItemExtHandler(Dictionary<String, Control> queryControlDict, Dictionary<String, CheckBox> queryCheckBoxDict)
        {
            QueryItemExtHandler(queryControlDict, queryCheckBoxDict);
            return true;
        }
        private Boolean _ChanageQueryItem(Dictionary<String, Control> queryControlDict, Dictionary<String, CheckBox> queryCheckBoxDict)
        {
            ChangeQueryItem(queryControlDict, queryCheckBoxDict);
            return true;
        }
        private Boolean _ChanagingQueryItem(Dictionary<String, Control> queryControlDict, Dictionary<String, CheckBox> queryCheckBoxDict)
        {
            ChanagingQueryItem(queryControlDict, queryCheckBoxDict);
            return true;
        }

        /// <summary>
        /// Runs inside SetForm after QueryRequireDynProp is set to true and before the pane is
        /// embedded. An override can therefore still change that flag and prepare state for
        /// InitRptGridColumns.
        /// </summary>
        protected virtual void PreInit()
        {
        }
        #endregion
        #region event process

        /// <summary>
        /// The base handler only asks GetBillKeyOnRowDoubleClick for a key; overrides decide what
        /// the double click opens.
        /// </summary>
        protected virtual void RptGrid_RowDoubleClick(object sender, EventArgs e)
        {
            BillKey billKey = GetBillKeyOnRowDoubleClick(sender as XWGrid, e);
        }

        protected virtual BillKey GetBillKeyOnRowDoubleClick(XWGrid grid, EventArgs e)
        {
            return null;
        }

        /// <summary>
        /// DoQuery calls this only for a query without a sort type. Returning false stops DoQuery
        /// before the pager refreshes.
        /// </summary>
        protected virtual bool OnRptGridRefreshBefore(XWGrid grid,HashObject queryParams)
        {
            SetRptGridBeforeRefresh(grid, queryParams);
            return true;
        }
        protected abstract void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams);

        /// <summary>
        /// 排序列调换位置
        /// </summary>
        /// <param name="queryParams"></param>
        protected virtual void ReSortGridColumn(HashObject queryParams)
        {
            // When the parameters contain dlistfield, its value is used and groupfield is read
            // only if that value comes back null.
            String groupFields = null;
            if (queryParams.ContainsKey("dlistfield"))
            {
                groupFields = queryParams.GetValue<String>("dlistfield", "");
            }
            if (groupFields == null && queryParams.ContainsKey("groupfield"))
            {
                groupFields = queryParams.GetValue<String>("groupfield");
            }
            if (groupFields != null)
            {
                // Keys are lowercased so they can be compared with lowercased data fields. Each
                // key gets its own bucket of columns, and the buckets are filled in key order.
                var keyArray = groupFields.ToLower().Split(',');
                HashObject cache = new HashObject();
                foreach (string key in keyArray)
                {
                    cache.Add(key, new List<Column>());
                }
                List<Column> colList = null;
                String field = null;
                bool headquarterMode = false;
                // Wrapping the list in commas makes the test match whole entries. For example,
                // "ptypecategory,btypeid" becomes ",ptypecategory,btypeid,", which contains
                // ",ptypecategory," but would not match an entry such as "ptypecategory2".
                String groupFldMod = "," + groupFields.ToLower().Trim(',') + ",";
                if (groupFldMod.Contains(",ptypecategory,"))
                {
                    // headquarterMode turns on when a visible "$" column is bound to
                    // ptypeid_pusercode. In that case the ptypeid1/2/3 columns are not pulled into
                    // the ptypecategory bucket below.
                    foreach (Column column in this.Grid.Columns)
                    {
                        if ((column.ColumnName ?? "").Contains("$"))
                        {
                            if (column.IsVisible && column.DataField != null && column.DataField == "ptypeid_pusercode")
                                headquarterMode = true;
                        }
                    }
                }
                // Columns whose name contains "$" join every bucket whose key prefixes their
                // lowercased data field. Other columns join a bucket only when their data field
                // equals a key exactly. Columns that match nothing keep their current
                // DisplayIndex.
                foreach (Column column in this.Grid.Columns)
                {
                    field = (column.DataField ?? "").ToLower();
                    if ((column.ColumnName ?? "").Contains("$"))
                    {
                        foreach (string key in keyArray)
                        {
                            if (field.StartsWith(key))
                            {
                                colList = cache.GetValue<List<Column>>(key);
                                colList.Add(column);
                            }
                            else if (key.Equals("ptypecategory"))
                            {
                                if ((headquarterMode == false) &&
                                    (field.IndexOf("ptypeid1") >= 0 || field.IndexOf("ptypeid2") >= 0 || field.IndexOf("ptypeid3") >= 0))
                                {
                                    colList = cache.GetValue<List<Column>>(key);
                                    colList.Add(column);
                                }
                            }
                        }
                    }
                    else if (cache.ContainsKey(field))
                    {
                        colList = cache.GetValue<List<Column>>(field);
                        colList.Add(column);
                    }
                }
                // Indices are handed out from 0 in key order and in grid order within each key.
                // For example, keys "btypeid,ptypeid" with columns btypeid_bfullname and
                // ptypeid_pusercode get 0 and 1. A column that sits in two buckets ends with the
                // later index.
                int displayIndex = 0;

                foreach (string key in keyArray)
                {
                    colList = cache.GetValue<List<Column>>(key);
                    foreach (Column column in colList)
                    {
                        column.DisplayIndex = displayIndex;
                        displayIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Only columns whose name contains "$" are reordered. Those containing the querymethod
        /// prefix move to the front, and the rest follow. For example, with querymethod "btypeid"
        /// and "$" columns [ptypeid_a, btypeid_b, btypeid_c], the order becomes btypeid_b 0,
        /// btypeid_c 1, ptypeid_a 2. Any other querymethod value leaves the list empty and changes
        /// nothing.
        /// </summary>
        protected virtual void ReSortGridColumn2(HashObject queryParams)
        {
            string _p = "ptypeid";
            string _b = "btypeid";
            string _e = "etypeid";
            List<Column> colList = new List<Column>();
            int displayIndex = 0;
            foreach (Column column in this.Grid.Columns)
            {
                if ((column.ColumnName ?? "").Contains("$"))
                {
                    if (queryParams.GetValue<String>("querymethod").Equals(_p))
                    {
                        if ((column.ColumnName ?? "").Contains(_p))
                        {
                            // Inserting at the running count keeps the matched columns in their
                            // original relative order, ahead of every unmatched column.
                            colList.Insert(displayIndex, column);
                            displayIndex++;
                        }
                        else
                            colList.Add(column);
                    }
                    else if(queryParams.GetValue<String>("querymethod").Equals(_b))
                    {
                        if ((column.ColumnName ?? "").Contains(_b))
                        {
                            colList.Insert(displayIndex, column);
                            displayIndex++;
                        }
                        else
                            colList.Add(column);
                    }
                    else if (queryParams.GetValue<String>("querymethod").Equals(_e))
                    {
                        if ((column.ColumnName ?? "").Contains(_e))
                        {
                            colList.Insert(displayIndex, column);
                            displayIndex++;
                        }
                        else
                            colList.Add(column);
                    }
                }
            }
            // The counter is reused as the display index for the final ordering.
            displayIndex = 0;
            foreach (Column column in colList)
            {
                column.DisplayIndex = displayIndex;
                displayIndex++;
            }
        }

        /// <summary>
        /// Matches the data field case-insensitively. A matching XWBaseInfoColumn is not toggled
        /// itself. Instead, its display fields name the redundant columns to toggle. Plain columns
        /// that match are toggled directly, and both IsVisible and DesignVisible are set.
        /// </summary>
        protected void ChangeRptGridColumnVisibleState(String fieldName, Boolean isVisible)
        {
            DataGridColumnCollection columns = Grid.Columns;
            Dictionary<string, string> colList = new Dictionary<string, string>();
            XWBaseInfoColumn column2 = null;
            foreach (Column column in columns)
            {
                if (column is XWBaseInfoColumn && column.DataField.Equals(fieldName, StringComparison.CurrentCultureIgnoreCase))
                {
                    column2 = column as XWBaseInfoColumn;
                    // Builds the names of the companion columns. For example, fieldName "ptypeid"
                    // with DisplayFields "pusercode, pfullname" gives
                    // "ptypeid_pusercode,ptypeid_pfullname".
                    colList.Add(fieldName, (fieldName + "_" + column2.DisplayFields.Replace(" ", "").Replace(",", "," + fieldName + "_")).ToLower());
                }
                else if (column.DataField != null && column.DataField.Equals(fieldName, StringComparison.CurrentCultureIgnoreCase))
                {
                    column.IsVisible = isVisible;
                    column.DesignVisible = isVisible;
                }
            }
            //关联修改名称列
            if (colList.Count != 0)
            {
                //在隐藏类列时应该隐藏关联的冗余列
                foreach (Column column in columns)
                {
                    if (!(column is XWBaseInfoColumn))
                    {
                        // The test is a substring check against the joined name string. A plain
                        // column is toggled when its lowercased data field appears anywhere in
                        // that string.
                        if ((column.DataField != null) && colList[fieldName].Contains(column.DataField.ToLower()))
                        {
                            column.IsVisible = isVisible;
                            column.DesignVisible = isVisible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subclasses record the initial column visibility here. Form_Loaded applies it once the
        /// controls exist.
        /// </summary>
        protected Dictionary<string, bool> RptGridColInitVisibleStateRegister
        {
            get { return _rptGridColInitVisibleStateRegister; }
        }
        #endregion

        #region logic process
        /// <summary>
        /// Set to true in SetForm and passed to the query page as add_dynamic_prop in Initialize.
        /// </summary>
        public bool QueryRequireDynProp { get; set; }
        /// <summary>
        /// Set once in Initialize by unboxing ServerContext "__QueryModuleId__", which must hold a
        /// boxed Int32. It identifies the module in service calls and requests.
        /// </summary>
        protected int QueryModuleId { get; private set; }

        /// <summary>
        /// Requests chart rows for the last query parameters, then builds and shows the chart. The
        /// x axis counts as a temporary-table column when the grid has no column under that
        /// lowercased name, whether the lookup returns null or throws.
        /// </summary>
        protected void SetChartDataSource(string xAxis, string xAxisTextField, List<IHashObject> yAxisList)
        {
            HashObject queryParams = new HashObject();
            queryParams["QueryParams"] = PrevQueryParams;
            queryParams["__QueryModuleId__"] = QueryModuleId;
            queryParams["__DataProcName__"] = DataProcName;

            //需要在此处判断图表X轴是基础表的列还是临时表的列
            bool isTempColumn = false;
            try
            {
                isTempColumn = Grid.Columns[xAxis.ToLower()] == null;
            }
            catch
            {
                isTempColumn = true;
            }

            IList list = this.Service.GetChartData2(queryParams, xAxis, xAxisTextField, yAxisList, isTempColumn);
            // Caps the chart at 1000 points, where points are rows times series. For example, 300
            // rows with 4 series gives 1200 and is refused, while 250 with 4 gives exactly 1000
            // and is drawn. When refused, the chart keeps the null data source that DoQuery
            // already set.
            if (list.Count * yAxisList.Count > 1000)
            {
                MessageBox.Show("图表数据过大，请缩小查询范围！");
                return;
            }

            // X labels always come from each row's "fullname" field, whatever field the x axis was
            // queried by.
            ChartDataSource chartDataSource = BuildChartDataSource(list, @"fullname", yAxisList);
            Chart.DataSource = chartDataSource;
            Chart.IsVisible = true;
        }
        /// <summary>
        /// Creates one series for each y entry with a non-empty "value", using that value as the
        /// series name. Entries with an empty value are skipped.
        /// </summary>
        protected ChartDataSource BuildChartDataSource(IList list, string xAxis, List<IHashObject> yAxisList)
        {
            ChartDataSource chartDataSource = new ChartDataSource();

            foreach (IHashObject yHashObject in yAxisList)
            {
                if (!string.IsNullOrEmpty(yHashObject.GetValue<string>("value")))
                {
                    FillChartItem(chartDataSource.AddItem(yHashObject.GetValue<string>(@"value")), xAxis, yHashObject, list);
                }
            }
            return chartDataSource;
        }

        private void FillChartItem(ChartItem chartItem, string AxisX, IHashObject AxisY, IList list)
        {
            string axisYKey = AxisY.GetValue<string>("key", string.Empty).ToLower();
            if (!string.IsNullOrEmpty(axisYKey))
            {
                foreach (IHashObject item in list)
                {
                    chartItem.AddCoordinate(item.GetValue<string>(AxisX), Convert.ToDouble(item[axisYKey]));
                }
            }
        }


        /// <summary>
        /// axisX is the selected x item's Value and axisXTextField is the "showfield" of that
        /// item's Data. Both stay empty when nothing is selected. Each checked row of the y grid
        /// becomes an entry whose "key" and "value" come from the row's key and text.
        /// </summary>
        protected List<IHashObject> GetChartSelectedXYItems(out string axisX, out string axisXTextField)
        {
            axisX = string.Empty;
            axisXTextField = string.Empty;
            if (ChartXSelector.SelectedIndex > -1)
            {
                axisX = ChartXSelector.Items[ChartXSelector.SelectedIndex].Value.ToString();
                axisXTextField = (ChartXSelector.Items[ChartXSelector.SelectedIndex].Data as HashObject).GetValue<string>("showfield", string.Empty);
            }

            List<IHashObject> axisY = new List<IHashObject>();
            HashObject hash;
            IList yAxisList = ChartYSelector.SaveData();
            string showField = string.Empty;
            foreach (IHashObject row in yAxisList)
            {
                if (row.GetValue<bool>("Checked"))
                {
                    hash = new HashObject();
                    hash.Add("key", row.GetValue<string>("key"));
                    hash.Add("value", row.GetValue<string>("text"));
                    showField = row.GetValue<string>("text");
                    axisY.Add(hash);
                }
            }
            return axisY;
        }

        /// <summary>
        /// Makes sure there is an x choice and at least one y series, filling in defaults: it
        /// selects the first x item and ticks the first y row. It returns false and clears the
        /// chart only when no item exists to choose. Callers read the selections again after a true
        /// result.
        /// </summary>
        protected bool CheckChartXYItems()
        {
            string axisX = string.Empty;
            string axisXTextField = string.Empty;
            List<IHashObject> axisY = GetChartSelectedXYItems(out axisX, out axisXTextField);

            string errorMool = string.Empty;
            if (string.IsNullOrEmpty(axisX))
            {
                if (ChartXSelector.ItemCount > 0)
                    ChartXSelector.SelectedIndex = 0;
                else
                {
                    Chart.DataSource = null;
                    return false;
                }
            }

            if (axisY.Count == 0)
            {
                HashObjectList hashList = ChartYSelector.DataSource as HashObjectList;
                if (hashList != null && hashList.Count > 0)
                {
                    // Ticks the first row and reassigns the same list so the selector redraws with
                    // that row checked.
                    hashList[0]["Checked"] = true;
                    ChartYSelector.DataSource = hashList;
                    ChartYSelector.IsEnabled = true;
                }
                else
                {
                    // With no y rows at all, the chart and the selector are emptied and the
                    // selector is disabled until a query provides rows.
                    Chart.DataSource = null;
                    ChartYSelector.DataSource = null;
                    ChartYSelector.DefaultRowCount = 1;
                    ChartYSelector.IsEnabled = false;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(errorMool))
            {
                UIUtils.CheckAlert(true, errorMool);
                return false;
            }
            return true;
        }
        #endregion

        protected virtual void ReloadQuerySchema()
        {
        }

        private bool _isEmbeded;
        private bool _queryPaneInit;
        private HashObject _queryExtData;
        private Run _queryPane;
        private VBlock _queryBlock;

        protected override void SetForm(Galbenia.Windows.Controls.Form form)
        {
            // The order matters. EmbedQueryPane walks the grid's parent chain, so the base form
            // must be set first. PreInit runs after the flag default so it can override it. Column
            // setup follows once the layout is final.
            base.SetForm(form);
            QueryRequireDynProp = true;
            PreInit();
            EmbedQueryPane();
            InitRptGridColumns(Grid);

            FzGrid fzGrid = Grid as FzGrid;
            if (fzGrid != null)
            {
                // Turning off in-memory sorting and hooking BeforeSorting makes each header sort
                // go to the server as a new query.
                fzGrid.MemorySort = false;
                fzGrid.BeforeSorting += ReportActionBase_BeforeSorting;
            }

            // The validator handed to the query pane. It requires a distribution column and at
            // least one dimension row when those controls exist, rejects a dimension equal to the
            // distribution column, rejects date pairs whose start is after the end, and then
            // defers to ValidationQueryValue.
            queryExtHandler = (queryControlDict, queryCheckBoxDict) =>
                {
                    String TimeControl = null;
                    if (queryControlDict.ContainsKey("ddistfield") && (queryControlDict["ddistfield"] as DropDownEdit) is DropDownEdit)
                    {
                        if ((queryControlDict["ddistfield"] as DropDownEdit).Value == null)
                        {
                            MessageBox.Show("请选择分布列");
                            return false;
                        }
                        TimeControl = Convert.ToString((queryControlDict["ddistfield"] as DropDownEdit).Value);
                    }
                    if (queryControlDict.ContainsKey("dlistfield") && (queryControlDict["dlistfield"] as DataGrid) is DataGrid)
                    {
                        DataGrid grid = (queryControlDict["dlistfield"] as DataGrid);
                        bool state = false;
                        IList rows = grid.SaveData();
                        // The loop stops at the first checked row, so only that row is compared
                        // with the distribution value after trimming. For example, a distribution
                        // value of "ptypeid" and a first checked row of "ptypeid " are rejected.
                        foreach (HashObject row in rows)
                        {
                            if (row.GetValue<bool>("checked", false))
                            {
                                if (row.GetValue<string>("value").Trim() == TimeControl)
                                {
                                    MessageBox.Show(row["text"] + "不能同时存在于分布列和维度列中");
                                    return false;
                                }
                                state = true;
                                break;
                            }
                        }
                        if (!state)
                        {
                            MessageBox.Show("请选择维度列");
                            return false;
                        }
                    }
                    String baseRefName = null;
                    // A key ending in "_s" names the start of a date pair, with the matching "_e"
                    // key as its end, for example "date_s" and "date_e". Dates are compared only
                    // when both checkboxes are ticked. Any exception from a missing partner, a
                    // null value or another control type skips that pair.
                    foreach (KeyValuePair<String, Control> control in queryControlDict)
                    {
                        if ((control.Key ?? "").ToLower().EndsWith("_s"))
                        {
                            baseRefName = control.Key.Replace("_s", "");
                            try
                            {
                                if (queryCheckBoxDict[baseRefName + "_s"].IsChecked && queryCheckBoxDict[baseRefName + "_e"].IsChecked)
                                {
                                    if ((DateTime)(queryControlDict[baseRefName + "_s"] as DateEdit).Value > (DateTime)(queryControlDict[baseRefName + "_e"] as DateEdit).Value)
                                    {
                                        MessageBox.Show("“" + (queryControlDict[baseRefName + "_s"] as DateEdit).Label + "”不能大于“" + (queryControlDict[baseRefName + "_e"] as DateEdit).Label + "”！");
                                        return false;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    return ValidationQueryValue(queryControlDict, queryCheckBoxDict);
                };
        }

        /// <summary>
        /// Does nothing before the first query. Otherwise it records the direction and field in
        /// PrevQueryParams. The base-info key and table are set only for a base-info column and are
        /// removed otherwise, so an earlier sort's values do not carry over. Because __SortType__
        /// is now set, DoQuery skips parid and OnRptGridRefreshBefore. The value stays until a new
        /// query replaces PrevQueryParams.
        /// </summary>
        private void ReportActionBase_BeforeSorting(object sender, SortingEventArgs e)
        {
            if (PrevQueryParams == null || PrevQueryParams.Count == 0)
                return;

            PrevQueryParams["__SortType__"] = e.Ascending ? "ASC" : "DESC";
            PrevQueryParams["__SortField__"] = e.DataField;
            if (!String.IsNullOrEmpty(e.KeyField))
            {
                PrevQueryParams["__SortKeyField__"] = e.KeyField;
                PrevQueryParams["__SortBaseInfoTable__"] = e.TypeName;
            }
            else
            {
                PrevQueryParams.Remove("__SortKeyField__");
                PrevQueryParams.Remove("__SortBaseInfoTable__");
            }
            DoQuery(PrevQueryParams, false);
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Chart.DecimalScale = 10;
            // Both ranges and the module id are taken from ServerContext. The module id must be
            // read before the service calls below that use it.
            _initTimeRange = (HashObject)ServerContext["InitTimeRange"];
            _oprTimeRange = (HashObject)ServerContext["OprTimeRange"];
            QueryModuleId = (Int32)ServerContext["__QueryModuleId__"];
            _dataSourceKey = ServerContext["__DsKey__"] as string;
            string reportName = Service.GetModuleName(QueryModuleId).GetValue<string>("modulename", "报表");
            Form.Title = reportName;
            this.FormHeaderLabel.Text = reportName;
            HPanel panel = Form.GetControl<HPanel>(@"ActionBtnList");
            // The action button panel is shown only when TypeLevelConfig has IsShow set to true. A
            // null config hides it.
            panel.IsVisible = (TypeLevelConfig ?? new HashObject()).GetValue<bool>("IsShow", false);

            // The grid's layout configuration id is issued by the service for this module.
            int configId = Service.CreateGridConfigID(QueryModuleId.ToString());
            this.Grid.ConfigID = configId;
            InitChartXSelectorItems(ChartXSelector);
            InitChartYSelectorItems(ChartYSelector);
            // Column 0 is sized only when the selector already has a data source, but column 2 is
            // always sized. The selector must therefore define at least three columns.
            if (ChartYSelector.DataSource != null)
                ChartYSelector.Columns[0].Width = new DataGridLength(50);
            ChartYSelector.Columns[2].Width = new DataGridLength(120);
            SetButtonEvent();
            Form.Loaded += Form_Loaded;
            GridDisplayModeSelector.Change += DoChangeDisplayMode;
            if (TotalSelector != null)
            {
                TotalSelector.Change += TotalSelector_Change;
            }
            TabControl.Selected += TabPageSelected;
            Grid.AfterDataBind += OnGridDataBind;
            Grid.RowDoubleClick += RptGrid_RowDoubleClick;
            ViewChartButton.Click += OnChartQuery;
            ChartModeSelector.Change += doRadioButtonListChange;

            // The product-information menu item is added only when AppUtils.IsJmOperator is false.
            if (!AppUtils.IsJmOperator)
            {
                Grid.PopopMenuLoading += new EventHandler<XWGridPopopMenuEventArgs>(doPopopMenuLoading);
                Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(doPopopMenuLoaded);
            }

            // Points the embedded Run at the common query page, passing the module id, the
            // dynamic-property flag, a text flag and a control width of 150.
            if (_queryPane != null)
            {
                _queryPane.Url = @"SysUtils/CommonQuery.gaml";
                _queryPane.PageParams = new HashObject(
                    new string[] { @"query_module_id", @"add_dynamic_prop", @"require_tc_text", @"query_control_width" },
                    new object[] { QueryModuleId, QueryRequireDynProp, true, 150 }
                    );
            }
            Form.ResetControls();
        }
        /// <summary>
        /// Adds a menu item each time the grid's popup menu loads. It goes at position 7 when there
        /// are more than 7 items and at the top otherwise. For example, 5 items put it first, and 9
        /// items make it eighth.
        /// </summary>
        private void doPopopMenuLoading(object sender, XWGridPopopMenuEventArgs e) 
        {
            MenuItem mi = new MenuItem()
            {
                Text = "查看商品基本信息",
            };
            mi.Name = "PtypeInfo";
            mi.Click += (object sender1, EventArgs e1) => 
            {
                // Clicking the item opens a modal product-information action for the selected
                // row's ptypeid. Nothing happens when that id is empty.
                string ptypeid = Grid.SelectedRowData.GetValue<string>("ptypeid");
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    IHashObject po = new HashObject();
                    po["ptypeid"] = ptypeid;
                    var action = new ShowBillBaseInfoAction() { PageParams = po }; //打开商品基本信息
                    action.ExecuteModal();
                }
            };
            if(e.PopupMenu.Items.Count > 7) e.PopupMenu.Items.Insert(7, mi);
            else e.PopupMenu.Items.Insert(0,mi);

        }
        /// <summary>
        /// Shows the item only when the grid has records and a visible column holds the product
        /// full name or product code. Otherwise it hides every item named PtypeInfo.
        /// </summary>
        private void doPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            bool flag = false;
            if (Grid.RecordCount > 0)
            {
                foreach (var column in Grid.Columns) 
                {
                    if (column.DataField != null && column.IsVisible && (column.DataField == "ptypeid_pfullname"|| column.DataField == "ptypeid_pusercode"))//商品全称或商品编码是可见的
                    {
                        flag = true;
                    }
                }
          
            }
            foreach (MenuItem item in e.PopupMenu.Items) 
            {
                if (item.Name == "PtypeInfo") 
                {
                    item.IsVisible = flag;
                }
            }

        }
        private void EmbedQueryPane()
        {
            // Expects the grid to sit four levels below its outer VBlock, whose own parent is also
            // a VBlock. Another layout makes these casts yield null, and the next line throws.
            VBlock queryOuter = (((Grid.Parent as Control).Parent as Control).Parent as Control).Parent as VBlock;
            VBlock controlContainer = queryOuter.Parent as VBlock;

            HBlock newContainer = new HBlock();
            newContainer.VAlign = VerticalAlignment.Stretch;
            newContainer.AutoHeight = true;
            newContainer.AutoWidth = true;
            VBlock blocker = new VBlock();
            blocker.IsVisible = true;
            blocker.Width = 350;
            blocker.AutoHeight = true;
            blocker.Name = "QueryPart";
            _queryBlock = blocker;

            Run rnnr = new Run();
            rnnr.Name = "QueryPane";
            rnnr.ChildFormInitialized += QueryPane_ChildFormInitialized;
            _queryPane = rnnr;

            blocker.Items.Add(rnnr);
            newContainer.Items.Add(blocker);
            // The outer block is removed from its container and moved into the new horizontal
            // block after the query block. The new block is inserted at index 2, so the container
            // must still hold at least two items.
            controlContainer.Items.Remove(queryOuter);
            newContainer.Items.Add(queryOuter);
            controlContainer.Items.Insert(2, newContainer);
        }

        /// <summary>
        /// The first call to SwicthControlVisible records the initial visibility of the total and
        /// display-mode selectors in the two fields below.
        /// </summary>
        private bool _isSwicthFirst = true;
        private bool _totalShow = false;
        private bool _gridModeShow = false;

        private void SetButtonEvent()
        {
            // The show button starts hidden because the query pane starts visible.
            // _UnEmbededExtHandler reveals it when the pane is hidden.
            Button btnShow = Form.FindControl<Button>("btnShow");
            btnShow.Click += OnShowQueryPanelClick;
            btnShow.IsVisible = false;
            preBtn.Click += PreBtn_Click;
            nextBtn.Click += NextBtn_Click;
            // The print button's action must be a ReportAction. It gets the same module name that
            // Initialize fetched for the title.
            ReportAction reportAction = Form.FindControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint").Action as ReportAction;
            reportAction.ReportName = Service.GetModuleName(QueryModuleId).GetValue<string>("modulename", "报表");
        }

        /// <summary>
        /// Runs once the common query child form exists. It gives that form's action every callback
        /// it needs and sizes the panels from the host size. For example, a 1366 by 768 host gives
        /// a tab 1036 wide and 578 high, a grid 538 high, and a chart 791 wide and 533 high.
        /// </summary>
        private void QueryPane_ChildFormInitialized(Object sender, EventArgs e)
        {
            Run mouleRun = sender as Run;
            VBlock container = mouleRun.Parent as VBlock;

            CommonQueryAction queryAction = (mouleRun.ChildForm.Action as CommonQueryAction);
            _embededQueryAction = queryAction;
            queryAction.FormContainer = container;
            TabControl.IsVisible = true;
            queryAction.QueryItemInitHander = _QueryItemExtHandler;
            queryAction.UpdateQueryItem = UpdateQueryItem;
            queryAction.QueryExtInitializer = _ExtInitializer;
            queryAction.UnEmbededExtHandler = _UnEmbededExtHandler;
            queryAction.PerformQueryFunction = _PerformQueryFunction;
            // The lambda reads queryExtHandler at call time, so the validator assigned in SetForm
            // is always the one used.
            queryAction.QueryValueValidator = (queryControlDict, queryCheckBoxDict) => queryExtHandler(queryControlDict, queryCheckBoxDict);
            queryAction.ChangeQueryItem = _ChanageQueryItem;
            queryAction.ChangingQueryItem = _ChanagingQueryItem;
            TabControl.Height = UIUtils.ApplicationHostSize.Height - 190;
            TabControl.Width = UIUtils.ApplicationHostSize.Width - 330;
            Grid.Height = UIUtils.ApplicationHostSize.Height - 230;
            VBlock chartCtner = Chart.Parent as VBlock;
            chartCtner.Height = UIUtils.ApplicationHostSize.Height - 230;
            chartCtner.Width = UIUtils.ApplicationHostSize.Width - 565;
            Chart.Height = UIUtils.ApplicationHostSize.Height - 235;
            Chart.Width = UIUtils.ApplicationHostSize.Width - 575;
        }

        private void Form_Loaded(object sender, EventArgs e)
        {
            // Applies the registered initial visibility once the form has loaded and its columns
            // exist.
            InitRptGridVisibleState();
        }

        private void InitRptGridVisibleState()
        {
            if (_rptGridColInitVisibleStateRegister.Count != 0)
            {
                foreach (KeyValuePair<String, bool> state in _rptGridColInitVisibleStateRegister)
                {
                    ChangeRptGridColumnVisibleState(state.Key, state.Value);
                }
            }
        }

        private void OnQuerySchemaChange(object sender, EventArgs e)
        {
        }

        private bool _isDisplayModeVisible = false;
        protected virtual bool IsDisplayModeVisible
        {
            get { return _isDisplayModeVisible; }
            set { _isDisplayModeVisible = value; }
        }

        /// <summary>
        /// A DressGrid receives the selected value as its display-mode enum. A DrpGrid also sends
        /// the value to the service before its display dimension changes.
        /// </summary>
        private void DoChangeDisplayMode(object sender, EventArgs e)
        {
            if (Grid is DressGrid)
                (Grid as DressGrid).DisplayMode = (DressDisplayMode)GridDisplayModeSelector.Value;

            if (Grid is DrpGrid)
            {
                IHashObject hasJMTempData = new HashObject();
                hasJMTempData.Add("Send_GridDisplayMode", GridDisplayModeSelector.Value);
                Service.SendParams(hasJMTempData);
                (Grid as DrpGrid).DisplayDimension = Convert.ToUInt32(GridDisplayModeSelector.Value);
            }
        }

        private void TotalSelector_Change(object sender, EventArgs e)
        {
            // Copies the checkbox state to ShowTotal on either grid type.
            if (Grid is DrpGrid)
                (Grid as DrpGrid).ShowTotal = (sender as CheckBox).IsChecked;
            if (Grid is DressGrid)
                (Grid as DressGrid).ShowTotal = (sender as CheckBox).IsChecked;
        }

        protected virtual void DoQuery(HashObject queryParams, bool isViewChartBtnClick)
        {
            // Grid queries reset the chart: the selector choices are rebuilt for these parameters
            // and the chart goes back to column mode. Chart queries keep the user's selections.
            Grid.Pager.AutoDisableFormWhenLoading = true;
            if (!isViewChartBtnClick)
            {
                InitChartXSelectorItems(ChartXSelector, queryParams);
                InitChartYSelectorItems(ChartYSelector, queryParams);
                ChartModeSelector.SelectedIndex = 0;
                Chart.Mode = ChartMode.Column;
            }

            // The tab is captured before the refresh so the callback knows whether the grid or the
            // chart asked for the data.
            var tabIndex = TabControl.SelectedTabIndex;
            Chart.DataSource = null;
            var hasParam = new HashObject();
            hasParam["QueryParams"] = queryParams;
            hasParam["table_alias"] = ServerContext["TableNames"];
            hasParam["__IsSelfCacheDS__"] = RequireCacheSourceData;
            hasParam["__DsKey__"] = _dataSourceKey;
            hasParam["__DataProcName__"] = DataProcName;
            hasParam["__QueryModuleId__"] = QueryModuleId;
            // "C" marks a chart request and "G" a grid request.
            hasParam["datamode"] = (isViewChartBtnClick ? "C" : "G");
            // A query without a sort type is a fresh query. It starts at the top-level parent
            // "00000" and gives OnRptGridRefreshBefore the chance to cancel. Sort re-queries skip
            // both steps.
            if (string.IsNullOrEmpty(queryParams.GetValue<string>("__SortType__", "")))
            {
                hasParam["parid"] = "00000";
                if (!OnRptGridRefreshBefore(Grid, queryParams)) return;
            }
            //调整排序列，表头配色使用    
            if (queryParams.ContainsKey("querymethod"))
            {
                // A querymethod parameter selects the single-prefix reordering. Otherwise the
                // group-field reordering is used.
                ReSortGridColumn2(queryParams);
            }
            else
            {
                ReSortGridColumn(queryParams);
            }
            DrpGrid drpGrid = Grid as DrpGrid;
            // The callback runs after the pager has loaded the data, so grid state and chart
            // selections reflect the new result.
            Grid.Pager.Refresh(hasParam, () =>
            {
                if (Grid is DrpGrid)
                {
                    // The mode selector is shown only on the grid tab and only when display modes
                    // are allowed. A fresh query also resets the grid to dimension 3 and selects
                    // option index 2, while a sort keeps the user's choice.
                    GridDisplayModeSelector.IsVisible = IsDisplayModeVisible && tabIndex == 0;
                    if (IsDisplayModeVisible)
                    {
                        if (string.IsNullOrEmpty(queryParams.GetValue<string>("__SortType__", "")))
                        {
                            drpGrid.DisplayDimension = 3;
                            GridDisplayModeSelector.SelectedIndex = 2;
                        }
                        drpGrid.NeedDisplayChange = true;
                    }
                    else
                    {
                        drpGrid.SetDisplayDimendion(3);
                        drpGrid.NeedDisplayChange = false;
                    }
                }

                Grid.DefaultRowCount = 1;
                // On the chart tab the selections are checked first. Pie mode, with selector value
                // 1, accepts only one series.
                if (tabIndex == 1)//点击图表显示触发的图表数据绑定
                {
                    if (CheckChartXYItems())
                    {
                        string axisX = string.Empty;
                        string axisXTextField = string.Empty;
                        List<IHashObject> axisY = GetChartSelectedXYItems(out axisX, out axisXTextField);

                        if (Convert.ToInt32(ChartModeSelector.Value) == 1)
                        {
                            if (axisY.Count > 1)
                            {
                                MessageBox.Show(@"当显示饼图时，纵轴统计项目只能选一个!");
                                return;
                            }
                        }
                        SetChartDataSource(axisX, axisXTextField, axisY);

                    }
                }

                // Sizes the y selector by its row count. Up to 5 rows gives 180, 6 to 9 rows gives
                // 260, and 10 or more gives (rows+1)*25; for example, 12 rows give 325.
                ChartYSelector.DefaultRowCount = 1;
                if (ChartYSelector.DataSource == null || ChartYSelector.DataSource.Count <= 5)
                    ChartYSelector.Height = 180d;
                else if (ChartYSelector.DataSource.Count < 10)
                    ChartYSelector.Height = 260d;
                else
                    ChartYSelector.Height = (ChartYSelector.DataSource.Count + 1) * 25d;
            });
        }
        private void TabPageSelected(object sender, EventArgs e)
        {
            int selectedTabPageIndex = TabControl.SelectedTabIndex;

            // The chart tab is refused while the grid is empty, and the selection jumps back to
            // the grid tab.
            if (selectedTabPageIndex == 1)
            {
                if (Grid.RecordCount == 0)
                {
                    TabControl.SelectedTabIndex = 0;
                    SwicthControlVisible(true);
                    UIUtils.CheckAlert(true, "列表中无数据不能查看图表！");
                }
                else
                {
                    SwicthControlVisible(false);
                    ChartYSelector.IsEnabled = (ChartYSelector.RecordCount > 0);
					GridDisplayModeSelector.IsVisible = false;
                }
            }
            else
            {
				int count = Form.ChildForms.Length;
				Button confirmBtn = null;
				// When returning to the grid, ConfirmBtn2 on the first child form is enabled
				// again. That child form must contain the button.
				if (count > 0)
				{
					confirmBtn = Form.ChildForms[0].FindControl<Button>(@"ConfirmBtn2");
					confirmBtn.IsEnabled = true;
				}
                SwicthControlVisible(true);
                GridDisplayModeSelector.IsVisible = IsDisplayModeVisible;

            }

        }
        #region grid chart related
        /// <summary>
        /// Only selectors that were visible at the first call are ever toggled. A selector hidden
        /// by the report's design therefore stays hidden on both tabs.
        /// </summary>
        private void SwicthControlVisible(bool state)
        {
            if (_isSwicthFirst)
            {
                if (TotalSelector != null)
                {
                    _totalShow = TotalSelector.IsVisible;
                }

                _gridModeShow = GridDisplayModeSelector.IsVisible;
                _isSwicthFirst = false;
            }

            if (TotalSelector != null && _totalShow)
                TotalSelector.IsVisible = state;
            if (_gridModeShow)
                GridDisplayModeSelector.IsVisible = state;
        }
        
        private void OnGridDataBind(Object sender, EventArgs e)
        {
            XWGrid grid = sender as XWGrid;
            // An empty result leaves DefaultRowCount as it was. Otherwise it becomes the record
            // count.
            if (grid.RecordCount == 0)
            {
                return;
            }
            grid.DefaultRowCount = grid.RecordCount;
        }
        #endregion

        #region Chart Process

        /// <summary>
        /// The last chart mode the user was allowed to choose, used to roll the mode selector back.
        /// Casting it to int as a selector index assumes the ChartMode values follow the selector
        /// order.
        /// </summary>
        private ChartMode lastChartMode = ChartMode.Column;

        private void doRadioButtonListChange(object sender, EventArgs e)
        {
            string axisX = string.Empty;
            string axisXTextField = string.Empty;
            if (!CheckChartXYItems())
                return;
            List<IHashObject> axisY = GetChartSelectedXYItems(out axisX, out axisXTextField);

            // Pie mode with more than one series is rejected and rolled back. With a single series
            // it re-queries chart data, then still falls through to set the mode below.
            if (Convert.ToInt32(ChartModeSelector.Value) == 1)
            {
                if (axisY.Count > 1)
                {
                    MessageBox.Show(@"当显示饼图时，纵轴统计项目只能选一个!");
                    Chart.Mode = lastChartMode;
                    (sender as RadioButtonList).SelectedIndex = (int)lastChartMode;
                    return;
                }
                DoQuery(PrevQueryParams, true);
            }
            // With no series selected, the previous mode is restored instead of applying the new
            // one.
            if (axisY.Count == 0)
            {
                Chart.Mode = lastChartMode;
                (sender as RadioButtonList).SelectedIndex = (int)lastChartMode;

            }
            else
            {
                var chartModule = (ChartMode)Convert.ToInt32(ChartModeSelector.Value);
                Chart.Mode = chartModule;
                this.lastChartMode = Chart.Mode;
            }
        }

        private void OnChartQuery(object sender, EventArgs e)
        {
            DoQuery(PrevQueryParams, true);
        }
        #endregion
       
        #region embedded query related
        /// <summary>
        /// Null until the embedded query performs its first query. It is replaced as a whole on
        /// each query, and sorting and paging add keys to it.
        /// </summary>
        protected HashObject PrevQueryParams { get; set; }
        private CommonQueryAction _embededQueryAction;
        private QueryControlExtHandler queryExtHandler;

        private void OnShowQueryPanelClick(object sender, EventArgs e)
        {
            // Brings the query pane back and shrinks the tab, grid and chart to make room. These
            // are the inverse of the widths that _UnEmbededExtHandler sets.
            if (!_queryBlock.IsVisible)
            {
                _queryBlock.IsVisible = true;
                (sender as Button).IsVisible = false;
                TabControl.Width = UIUtils.ApplicationHostSize.Width - 330;
				Grid.Width = UIUtils.ApplicationHostSize.Width - 345;
				Chart.Width = UIUtils.ApplicationHostSize.Width - 575;
				(Chart.Parent as VBlock).Width = UIUtils.ApplicationHostSize.Width - 570;
			}
        }

        private void PreBtn_Click(object sender, EventArgs e)
        {
            // Uses the selected row's level id as ParentID and reloads. The back button stays
            // enabled only when the parameter's id differs from the new selection's id and that id
            // is not five characters long, as the top level "00000" is. For example, "00001"
            // disables it.
            IHashObject selectedRow = Grid.SelectedRowData ?? new HashObject();
            var parentID = selectedRow.GetValue<string>(TypeLevelConfig.GetValue<string>("LevelID"));
            PrevQueryParams["ParentID"] = parentID;
            Grid.Pager.Refresh(PrevQueryParams);
            IHashObject nowADrg2 = Grid.SelectedRowData ?? new HashObject();
            string drgId11 = PrevQueryParams.GetValue<string>(TypeLevelConfig.GetValue<string>("LevelID"),"");
            string drgId22 = nowADrg2.GetValue<string>(TypeLevelConfig.GetValue<string>("LevelID"), "");
            bool val = !drgId11.Equals(drgId22) && !(drgId22.Length == 5);
            this.preBtn.IsEnabled = val;
        }

        private void NextBtn_Click(object sender, EventArgs e)
        {
            // Drills into the selected row by making it the ParentID. Whether the back button is
            // enabled is decided asynchronously by the service's IsRoot result for the new
            // selection.
            IHashObject selectedRow = Grid.SelectedRowData ?? new HashObject();
            var parentID = selectedRow.GetValue<string>(TypeLevelConfig.GetValue<string>("LevelID"), "");
            PrevQueryParams["ParentID"] = parentID;
            Grid.Pager.Refresh(PrevQueryParams);
            IHashObject nowADrg2 = Grid.SelectedRowData ?? new HashObject();
            string nowID = nowADrg2.GetValue<string>(TypeLevelConfig.GetValue<string>("LevelID"));
            Service.IsRoot(TypeLevelConfig.GetValue<string>("BaseTypeName"),
                nowID,
                (bool result) =>
                {
                    this.preBtn.IsEnabled = result;
                });
        }

        private void _ExtInitializer(CommonQueryAction action)
        {
            // Loads the initial values and the extension data from the last query into the pane,
            // and sets the pane's extra button to show the hide caption.
            _isEmbeded = action.IsEmbeded;
            IList initQueryValues = CreateInitQueryValues(PrevQueryParams, _initTimeRange);
            _embededQueryAction.LoadValue(initQueryValues, _queryExtData);
            (action.Form.ExtBtn).Text = "隐藏";
            if (!_queryPaneInit)
            {
                _queryPaneInit = true;
            }
        }

        private void _UnEmbededExtHandler(CommonQueryAction action)
        {
            // Hides the query block, reveals the show button, and widens the tab, grid and chart
            // to nearly the full host width. The chart container is re-rendered so it picks up the
            // new width.
            _queryBlock.IsVisible = false;
            Form.FindControl<Button>("btnShow").IsVisible = true;
            TabControl.Width = UIUtils.ApplicationHostSize.Width - 10;
            Grid.Width = UIUtils.ApplicationHostSize.Width - 30;
            Chart.Width = UIUtils.ApplicationHostSize.Width - 255;
            (Chart.Parent as VBlock).Width = UIUtils.ApplicationHostSize.Width - 250;
            (Chart.Parent as VBlock).Render();
        }
        private void _PerformQueryFunction(CommonQueryAction action)
        {            
            var currentIndex = TabControl.SelectedTabIndex;
            // The parameters and extension data generated by the pane become the state that later
            // sorts, chart requests, navigation and pane reloads reuse. A grid query follows, and
            // then the schema reload hook runs.
            PrevQueryParams = action.GeneratedHashObject;
            _queryExtData = action.GeneratedExtData;
            DoQuery(PrevQueryParams, false);
            ReloadQuerySchema();
        }

        #endregion
    }
}
