/*
 * Configures a report grid for sales analysed by send and return type, built on
 * ReportTemplateAction. Initialize attaches handlers to the grid's Loaded, BeforeDataBind and
 * AfterDataBind events and registers columns with a hidden initial state. InitRptGridColumns adds
 * base-info columns and a parent column with quantity and amount children. Before each refresh,
 * SetRptGridBeforeRefresh sets column visibility from the query parameters dlistfield,
 * ddistdetailfield and ptypecategory, then keeps those parameters in _queryParams for
 * Grid_AfterDataBind to read. The other overrides fill query-panel defaults, build the chart axis
 * selectors from the same parameters and reorder columns to follow the dlistfield order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.SysUtils;
using SelneFen.Controls;
using CarpaClient.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace SelneFen.Report
{
    // 只须继承ReportTemplateAction 简单配置，实现特殊报表处理功能
    public class SendTypeSaleAnalyseAction : ReportTemplateAction
    {
        /// <summary>
        /// Holds the query parameters from the last SetRptGridBeforeRefresh call;
        /// Grid_AfterDataBind returns at once while this is still null.
        /// </summary>
        public Carpa.Collections.HashObject _queryParams = null;

        #region [表单初始化]
        public override void Initialize()
        {
            base.Initialize();



            // Loaded sets the starting visible base-info columns, while BeforeDataBind and
            // AfterDataBind adjust merging and distribution-column visibility around every bind.
            this.Grid.Loaded += new System.Windows.RoutedEventHandler(this.Grid_Loaded);
            
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            this.Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);

            // Each of these data fields is registered with false as its initial visible state:
            // product categories 2 and 3, product, the eight auxiliary fields, colour and size.
            // SetRptGridBeforeRefresh later changes their state through
            // ChangeRptGridColumnVisibleState.
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("assist1", false);
            RptGridColInitVisibleStateRegister.Add("assist2", false);
            RptGridColInitVisibleStateRegister.Add("assist3", false);
            RptGridColInitVisibleStateRegister.Add("assist4", false);
            RptGridColInitVisibleStateRegister.Add("assist5", false);
            RptGridColInitVisibleStateRegister.Add("assist6", false);
            RptGridColInitVisibleStateRegister.Add("assist7", false);
            RptGridColInitVisibleStateRegister.Add("assist8", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
        }
        #endregion

        #region [Grid_Loaded: 首次设置明细字段中可见的列]
        /*
         *1. 数据明细中列可见固定处理（可在Grid_AfterDataBind重新处理）
         */
        void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Each field name is wrapped in commas before the lookup, so only a whole name
            // matches: ptypeid searches for ",ptypeid," and is found, while ptypeid1 searches for
            // ",ptypeid1," and is not.
            var InitVisibleProperty = ",ptypeid,btypeid,etypeid";
            var grd = sender as DrpGrid;
            // The list is cleared first, so the grid's visible-column list ends up holding only
            // the base-info columns that match.
            grd.ClearVisibleColumns();

            foreach (var column in grd.Columns)
            {
                if (column is XWBaseInfoColumn && InitVisibleProperty.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                {
                    grd.AddVisibleColumn(column.DataField);
                }
            }
        }
        #endregion

        #region [Grid_BeforeDataBind: 绑定之前，汇总合并处理]
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // DefaultRowCount is reset to zero before every bind.
            this.Grid.DefaultRowCount = 0;

            foreach (var column in this.Grid.Columns)
            {
                //不含有$$时，不需要自动合并单据号
                if (column.ColumnName.Contains("$") && column.IsVisible && this.Grid.DataSource.Count != 0)
                {
                    // AutoMerge is turned on only when all three conditions hold: the column name
                    // contains $, the column is visible and the data source has rows. Every other
                    // column, and every column on an empty result, has merging switched off.
                    column.AutoMerge = true;
                }
                else
                {
                    column.AutoMerge = false;
                }
            }
        }
        #endregion

        #region [Grid_AfterDataBind: 数据绑定之后，自动侦测并设置可见的商品明细配置列的可见性。]
        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            // No distribution column is filtered until SetRptGridBeforeRefresh has stored the
            // query parameters.
            if (this._queryParams == null) return;

            //根据查询条件过滤列可见性。  //9.24DRP16标准报表-商品利润统计总合计，(1.筛选只有总计，其他都需要显示，2.经手人筛选不应该显示，应复选框控制)
            var dataFilter = this._queryParams.GetValue<string>("dlistfield", "").ToLower();
            string[] cols = dataFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var distDetailDataFilter = this._queryParams.GetValue<string>("ddistdetailfield", "").ToLower();
            // Wrapping the list in commas turns "qty,total" into ",qty,total,".
            distDetailDataFilter = "," + distDetailDataFilter + ",";
            (sender as DrpGrid).ClearVisibleDisColumns();

            foreach (var column in this.Grid.Columns)
            {
                // Columns without a data field are skipped.
                if (column.DataField == null)
                    continue;

                // IsDistributingField picks which columns take part. For those columns, visibility
                // depends on the fourth underscore-separated part of the data field.
                if (IsDistributingField(column.DataField))
                {
                    // Example: a field whose fourth part is total is shown when the filter is
                    // ",qty,total," and hidden when it is ",qty,". Shown columns are also added to
                    // the grid's visible list.
                    column.IsVisible = distDetailDataFilter.IndexOf(column.DataField.Split('_')[3]) >= 0;
                    if (column.IsVisible)
                        (sender as DrpGrid).AddVisibleColumns(column.DataField, true);
                }
            }
        }
        #endregion

        #region [InitRptGridColumns: 初始化列定义]
        /// <summary>
        /// 需要额外添加特殊对象列定义。
        ///  1. 发/退货类型。
        ///  
        /// Note: 请勿Override InitRptEditColumns。详见base.Initialize()
        /// </summary>        
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // The first sixteen entries are base-info columns over ptype, btype, etype, pctype and
            // pstype. The last entry is a parent column whose qty and total children take their
            // precision and rounding from AppUtils and DataDigits.
            var dataFieldProperty = new List<TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase() { TypeName="ptype", DataField="ptypeid1", DisplayCaptions="商品类别1编号,商品类别1名称", DisplayFields="pusercode,pfullname", ColumnName="ptypeid1", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="ptypeid2", DisplayCaptions="商品类别2编号,商品类别2名称", DisplayFields="pusercode,pfullname", ColumnName="ptypeid2", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="ptypeid3", DisplayCaptions="商品类别3编号,商品类别3名称", DisplayFields="pusercode,pfullname", ColumnName="ptypeid3", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="ptypeid",  DisplayFields="pusercode,pfullname", ColumnName="ptype", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="btype", DataField="btypeid",  DisplayFields="busercode,bfullname", DisplayCaptions="客户编号,客户名称", ColumnName="btype", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="etype", DataField="etypeid",  DisplayFields="eusercode,efullname", DisplayCaptions="经手人编号,经手人名称", ColumnName="etype", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="pctype", DataField="colorid",  DisplayFields="pcusercode,pcfullname", ColumnName="colorid", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="pstype", DataField="sizeid",  DisplayFields="psusercode,psfullname", ColumnName="sizeid", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="assist1",  DisplayFields="assist1", ColumnName="assist1", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="assist2",  DisplayFields="assist2", ColumnName="assist2", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="assist3",  DisplayFields="assist3", ColumnName="assist3", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="assist4",  DisplayFields="assist4", ColumnName="assist4", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="assist5",  DisplayFields="assist5", ColumnName="assist5", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="assist6",  DisplayFields="assist6", ColumnName="assist6", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="assist7",  DisplayFields="assist7", ColumnName="assist7", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName="ptype", DataField="assist8",  DisplayFields="assist8", ColumnName="assist8", IsVisible = true, ColumnType=typeof(XWBaseInfoColumn).ToString() },

                // 特殊列定义
                new TorvoDexColumnBase() // 发、退货数据
                {
                    Caption="发/退货类型", ColumnName="distributecolumn", IsVisible=true, ColumnType=typeof(Column).ToString(),
                    Children=new List<TorvoDexColumnBase>()
                    {
                        new TorvoDexColumnBase() { Caption="数量", DataField="qty", DecimalScale=AppUtils.Pub_Qty, RoundMode=DataDigits.Digits_QtyRound, IsVisible = true, ColumnType=typeof(NumberColumn).ToString() },
                        new TorvoDexColumnBase() { Caption="金额", DataField="total", DecimalScale=AppUtils.Pub_Total, RoundMode=DataDigits.Digits_TotalRound, IsVisible = true, ColumnType=typeof(NumberColumn).ToString() }
                    }
                }
            };

            // The definitions are passed, together with the grid, to
            // FzDrpGridUtils.AppendColumnByUser.
            FzDrpGridUtils.AppendColumnByUser(grid, dataFieldProperty);
        }
        #endregion
        #region [InitChartXSelectorItems: 初始化X轴选择项数据]
        /// <summary>
        /// 为选择下拉控件正确设置数据源和绑定字段。
        /// </summary>
        /// <param name="selector"></param>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            IHashObject ho = new HashObject();
            HashObjectList xSelectorItemsDataSource = new HashObjectList();

            // Removing "ptypecategory" leaves an empty entry, which the split then drops. For
            // example, "btypeid,ptypecategory,etypeid" yields btypeid and etypeid.
            var dataFilter = queruData.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            string[] cols = dataFilter.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            // Only btypeid, ptypeid and etypeid, compared case-insensitively, produce items, in
            // the order they appear in dlistfield. Each item carries a caption, the key field and
            // the name field to display.
            foreach (var item in cols)
            {
                if (item.ToLower().Equals("btypeid"))
                {
                    xSelectorItemsDataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "客户", "btypeid", "bfullname" }));
                }
                else if (item.ToLower().Equals("ptypeid"))
                {
                    xSelectorItemsDataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid" ,"pfullname"}));
                }
                else if (item.ToLower().Equals("etypeid"))
                {
                    xSelectorItemsDataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "经手人", "etypeid", "efullname" }));
                }
            }
            selector.DataSource = xSelectorItemsDataSource;
            // The first item is selected, or -1 when the filter contains none of the three fields.
            selector.SelectedIndex = xSelectorItemsDataSource.Count > 0 ? 0 : -1;
        }
        #endregion

        #region [InitChartYSelectorItems: 初始化Y轴选择项数据]
        /// <summary>
        /// 为选择下拉控件正确设置数据源和绑定字段。
        /// </summary>
        /// <param name="selector"></param>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            IHashObject ho = new HashObject();
            // Maps the two measure keys to their captions, which label the rows built below.
            ho.Add(new string[] { "qty", "total" }, new object[] { "数量", "金额" });
            HashObjectList yChcekItemDataSource = new HashObjectList();

            // 使用数据过滤中过滤后的发、退货条件。
            var dataFilter = queruData.GetValue<string>("ddistdetailfield", "");
            // Each ddistdetailfield entry becomes one unchecked row, so "qty,total" gives two rows
            // captioned 数量 and 金额.
            string[] cols = dataFilter.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var item in cols)
            {
                yChcekItemDataSource.Add(new HashObject(new string[] { "text", "key" ,"Checked" }, new object[] { ho.GetValue<string>(item),item, false }));
            }

            grid.DataSource = yChcekItemDataSource;
            // The row count equals the number of entries and is 0 when the filter is empty.
            grid.DefaultRowCount = yChcekItemDataSource.Count > 0 ? yChcekItemDataSource.Count : 0;
        }
        #endregion

        #region [SetRptGridBeforeRefresh: 设置列表行数]
        /*
         * 1. 设置DataDigits数值的精度取用配置项。
         * 2. 设置明细表格中列的可见性
         * 3. 初始化传递参数
         */
        /// <summary>
        /// 设置明细表格中列的可见性
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="queryParams"></param>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();

            //根据查询条件过滤列可见性。  //9.24DRP16标准报表-商品利润统计总合计，(1.筛选只有总计，其他都需要显示，2.经手人筛选不应该显示，应复选框控制)
            var dataFilter = queryParams.GetValue<string>("dlistfield", "").ToLower();
            string[] cols = dataFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var distDetailDataFilter = queryParams.GetValue<string>("ddistdetailfield", "").ToLower();
            // The commas let a child column's suffix match only a whole entry.
            distDetailDataFilter = "," + distDetailDataFilter + ",";

            // ptypeid1, ptypeid2 and ptypeid3 are kept out of the dlistfield test below and become
            // visible only through the ptypecategory block. The trailing commas stop ptypeid
            // itself from matching, since "ptypeid," does not occur in this string.
            var paramControlID = "ptypeid1,ptypeid2,ptypeid3,"; // 25.04.28 客户端调整合瓶后，参数面板增加ptypeid1,2,3，因此需根据该定义过滤明细列可见性

            foreach (var column in grid.Columns)
            {
                // Every number column shows a blank instead of zero.
                if (column is NumberColumn) (column as NumberColumn).DisplayEmptyForZero = true;

                // Top-level columns take their visibility from dlistfield. Child columns under the
                // distribute column take it from ddistdetailfield.
                if (column.Parent == null)
                {
                    if (column is XWBaseInfoColumn)
                    {
                        // The test is a substring search on the lowercased filter. For example,
                        // dlistfield "btypeid,ptypeid" shows btypeid and ptypeid and leaves
                        // etypeid hidden. Visible base-info columns also go into the grid's
                        // visible list.
                        var isVisible = dataFilter.IndexOf(column.DataField.ToLower()) >= 0 && !paramControlID.Contains(column.DataField.ToLower().Trim() + ",");
                        this.ChangeRptGridColumnVisibleState(column.DataField, isVisible);
                        if (isVisible)
                        {
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        }
                    }
                    else
                        column.IsVisible = dataFilter.IndexOf((column.DataField ?? "").ToLower()) >= 0;
                }
                else
                {
                    // Child columns without a data field keep their current DesignVisible value.
                    if (!string.IsNullOrEmpty(column.DataField))
                    {
                        var nameParts = column.DataField.Split('_');
                        // Only the part after the last underscore is compared, wrapped in commas.
                        // A child field ending in _qty therefore matches ",qty,total," exactly,
                        // while one ending in _total is hidden when the filter is ",qty,".
                        if (distDetailDataFilter.IndexOf("," + nameParts[nameParts.Length - 1] + ",") >= 0)
                        {
                            column.DesignVisible = true;
                        }
                        else
                        {
                            column.DesignVisible = false;
                        }
                    }
                }

                //9/20 商品类别的可见性配置
                if (dataFilter.IndexOf("ptypecategory") != -1)
                {
                    // The selected category levels are counted here. This runs inside the column
                    // loop, so it is parsed again for each column.
                    string[] ptypecategorys = queryParams.GetValue<string>("ptypecategory", "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Only eight-character fields containing ptypeid, that is ptypeid1 to
                    // ptypeid3, are considered. Their eighth character is the level digit.
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        // With no categories selected, one level is still shown. Example:
                        // ptypecategory "1,2" gives a count of 2, so ptypeid1 and ptypeid2 are
                        // made visible and ptypeid3 keeps the state set by the earlier steps.
                        var ptypecount = ptypecategorys.Length == 0 ? 1 : ptypecategorys.Length;
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= ptypecount)
                        {
                            this.ChangeRptGridColumnVisibleState(column.DataField, true);
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        }
                    }
                }
            }
            // Stored last so that Grid_AfterDataBind reads the parameters of this refresh.
            _queryParams = queryParams;
        }
        #endregion

        #region [QueryItemExtHandler]
        /// <summary>
        /// 对查询面板中的选择项赋初值。
        /// 注：1、以ITableAction.QueryItemDefaultValue中的QueryItem值优先。
        /// 2、最好根据客户级别设置默认价方案，抛砖引玉。
        /// </summary>
        /// <param name="queryControlDict"></param>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Both measures, qty and total, are preselected in the distribution-detail list.
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            ddistdetailfield.Value = new object[] { "qty", "total" };

            // 25.04.25 优化了客户端查询面板中的明细字段赋初值交互逻辑
            HashObject _bct = new HashObject(new string[] { "ptypeid" }, new object[] { "" });
            // The dlistfield selector is a grid. Its saved rows are walked, and any row whose
            // value is a key of _bct, here only ptypeid, is marked checked.
            DataGrid dataFieldSeelct = queryControlDict["dlistfield"] as DataGrid;
            IList data = dataFieldSeelct.SaveData();
            foreach (IHashObject h in data)
            {
                if (_bct.ContainsKey(h.GetValue<string>("value", "")))
                {
                    h["checked"] = true;
                }
            }
            
            DropDownEdit priceid = queryControlDict["salepriceid"] as DropDownEdit;
            // An extra first entry with an empty value is inserted into the service's price list.
            // Setting the dropdown value to "" then selects that entry by default.
            IList items = Service.GetPrice_RSB();
            items.Insert(0, new HashObject(new string[] { "text", "value" }, new string[] { "零售价", "" }));
            priceid.DropDownStyle = DropDownStyle.DropDown;
            priceid.DataTextField = "text";
            priceid.DataValueField = "value";
            priceid.DataSource = items;
            priceid.Value = "";

            //9/20 商品类别设置默认选中
            CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            // Category level 1 is preselected. When ptypecategory is also in dlistfield,
            // SetRptGridBeforeRefresh turns this into showing ptypeid1.
            ptypecategory.Value = new object[] { "1" };

            //9/23 配置面板-扩展统计-客户列表-商品明细-选中--明细全部打印字体颜色变灰不可选
            CheckBox containsstop = queryControlDict["containsstop"] as CheckBox;
            // containsstop starts checked.
            containsstop.IsChecked = true;

            // The query checkboxes for the price and distribution-detail items also start checked.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }
        #endregion

        #region [ReSortGridColumn: 重新处理已经拖动过的列]

        protected override void ReSortGridColumn(HashObject queryParams)
        {
            // colField stays null only when dlistfield is absent. An empty dlistfield still yields
            // "", which blocks the groupfield fallback.
            string colField = null;
            if (queryParams.ContainsKey("dlistfield"))
            {
                colField = string.Format("{0}", queryParams.GetValue<string>("dlistfield", ""));
            }
            if (colField == null && queryParams.ContainsKey("groupfield"))
            {
                colField = queryParams.GetValue<string>("groupfield");
            }
            if (colField != null)
            {
                // The list is lowercased and split without dropping empty entries, and its order
                // becomes the final column order.
                var fs = colField.ToLower().Split(',');

                // One bucket is created per listed field, keyed by the field name.
                var newSortedColumns = new HashObject();
                foreach (var item in fs)
                {
                    newSortedColumns.Add(item, new List<Column>());
                }

                List<Column> cls = null;
                string key = null;
                foreach (Column col in Grid.Columns)
                {
                    key = (col.DataField ?? "").ToLower();
                    // A column whose name contains $ joins every bucket whose field is a prefix of
                    // its data field. Any other column joins only the bucket whose key equals its
                    // data field, and columns that match no bucket keep their DisplayIndex.
                    if ((col.ColumnName ?? "").Contains("$"))
                    {
                        foreach (var item in fs)
                        {
                            if (key.StartsWith(item))
                            {
                                cls = newSortedColumns.GetValue<List<Column>>(item);
                                cls.Add(col);
                            }
                        }
                    }
                    else if (newSortedColumns.ContainsKey(key))
                    {
                        cls = newSortedColumns.GetValue<List<Column>>(key);
                        cls.Add(col);
                    }
                }

                // DisplayIndex is numbered from 0 across the buckets in list order, with each
                // bucket's columns in grid order. For example, dlistfield "btypeid,ptypeid" gives
                // the btypeid columns the first indexes, followed by the ptypeid columns.
                int i = 0;
                foreach (var item in fs)
                {
                    cls = newSortedColumns.GetValue<List<Column>>(item);
                    foreach (var colPart in cls)
                    {
                        colPart.DisplayIndex = i;
                        ++i;
                    }
                }
            }
        }
        #endregion

    }
}
