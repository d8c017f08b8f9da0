/*
 * Configures the goods retail analysis report on top of the shared report template. It defines
 * grouping columns (branch, handler, three product category levels, product, colorid, sizeid and
 * eight assist fields) and measures for retail sales, retail returns and actual sales, and it
 * fills the query form with defaults. Initialize wires the grid events: Loaded shows only the
 * first category level, and BeforeDataBind recomputes column merging. Before each refresh,
 * SetRptGridBeforeRefresh reads the query keys dlistfield, ddistdetailfield and ptypecategory to
 * decide which columns show, and the chart selectors build their options from the same keys. When
 * AppUtils.IsJmOperator is true, the deduction measure is dropped and the ctypeid filter is locked
 * to the user's branch.
 */
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Windows.Media.Animation;
using System.Xml.Linq;
using Carpa.Collections;
namespace CarpaClient.Report
{
    /// <summary>
    /// Report action for goods retail analysis, specialising ReportTemplateAction through the
    /// overrides below.
    /// </summary>
    public class GoodsRetailAnalyseAction : ReportTemplateAction
    {

        /// <summary>
        /// Runs the base setup first, then attaches the grid handlers and registers an initial
        /// hidden state for the grouping columns.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            // Switches off the grid's own base-info filtering for this report.
            Grid.AllowBaseInfoFilter = false;
            // Each key registered with false starts hidden. ptypeid1 is not registered, which
            // matches Grid_Loaded making it the only grouping column visible at first.
            this.RptGridColInitVisibleStateRegister.Add("branchid", false);
            this.RptGridColInitVisibleStateRegister.Add("etypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            this.RptGridColInitVisibleStateRegister.Add("assist1", false);
            this.RptGridColInitVisibleStateRegister.Add("assist2", false);
            this.RptGridColInitVisibleStateRegister.Add("assist3", false);
            this.RptGridColInitVisibleStateRegister.Add("assist4", false);
            this.RptGridColInitVisibleStateRegister.Add("assist5", false);
            this.RptGridColInitVisibleStateRegister.Add("assist6", false);
            this.RptGridColInitVisibleStateRegister.Add("assist7", false);
            this.RptGridColInitVisibleStateRegister.Add("assist8", false);
            this.RptGridColInitVisibleStateRegister.Add("colorid", false);
            this.RptGridColInitVisibleStateRegister.Add("sizeid", false);
        }

        /// <summary>
        /// On load, clears the grid's visible set and re-adds only the base info columns whose
        /// field appears in level, so the first product category level is the only grouping column
        /// shown.
        /// </summary>
        void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The field list is wrapped in commas so that the lookup below matches whole names:
            // ",ptypeid," is not found in ",ptypeid1,", so the plain ptypeid column stays hidden.
            string level = ",ptypeid1,";
            var grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (var item in grid.Columns)
            {
                if (item is XWBaseInfoColumn)
                {
                    // The field is lowercased before it is wrapped, so a field spelled PTYPEID1
                    // still matches.
                    if (level.IndexOf(string.Format(",{0},", item.DataField.ToLower())) != -1)
                        grid.AddVisibleColumn(item.DataField);
                }
            }
        }

        /// <summary>
        /// Runs before every data bind: sets the default row count to zero and recomputes AutoMerge
        /// for every column.
        /// </summary>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            Grid.DefaultRowCount = 0;

            foreach (var item in Grid.Columns)
            {
                // Merging is turned on only for visible columns whose ColumnName contains "$", and
                // only when the bound list has rows. Every other column is reset to false, so
                // merging set on an earlier bind does not carry over to the next one.
                if (item.ColumnName.Contains("$") && item.IsVisible
                   && (Grid.DataSource as IList).Count!=0)
                {
                    item.AutoMerge = true;
                }
                else
                {
                    item.AutoMerge = false;
                }
            }
        }

        /// <summary>
        /// Data procedure name that this report exposes to the base template.
        /// </summary>
        protected override string DataProcName { get { return "GoodsRetailAnalyse"; } }
        /// <summary>
        /// Builds the column definitions in display order, grouping columns first and then three
        /// header columns with numeric children. The list is handed to
        /// FzDrpGridUtils.AppendColumnByUser, and after that AddPtypeAssists is run on the same
        /// grid.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // The three category columns share TypeName "ptype" and differ only in DataField
            // ptypeid1 to ptypeid3, and SetRptGridBeforeRefresh reads the level digit from these
            // eight-character names. The headers lsxs (retail sales), lsth (retail returns) and
            // sjxs (actual sales) have no DataField, and their children hold the measure fields.
            // deducttotal is created hidden when AppUtils.IsJmOperator is true, and profitrate has
            // a fixed scale of two decimals and no TypeName.
            IList columns = new List<TorvoDexColumnBase>() 
            {
                //分组
                new TorvoDexColumnBase{ TypeName = "bctype", 
                    DataField = "branchid", DisplayFields = "bcusercode,bcfullname",
                    ColumnName = "bctype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase{ TypeName = "etype", 
                    DataField = "etypeid", DisplayFields = "eusercode,efullname", DisplayCaptions = "经手人编号,经手人名称",
                    ColumnName = "etype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase{ TypeName = "ptype", 
                    DataField = "ptypeid1",  DisplayCaptions="商品类别1编号,商品类别1名称", DisplayFields = "pusercode,pfullname",
				    ColumnName = "ptypeid1", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
				new TorvoDexColumnBase{ TypeName = "ptype", 
                    DataField = "ptypeid2",  DisplayCaptions="商品类别2编号,商品类别2名称", DisplayFields = "pusercode,pfullname",
				    ColumnName = "ptypeid2", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
				new TorvoDexColumnBase{ TypeName = "ptype", 
                    DataField = "ptypeid3",  DisplayCaptions="商品类别3编号,商品类别3名称", DisplayFields = "pusercode,pfullname",
				    ColumnName = "ptypeid3", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
				new TorvoDexColumnBase{ TypeName = "ptype", 
                    DataField = "ptypeid",  DisplayFields = "pusercode,pfullname",
				    ColumnName = "ptype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase{ TypeName = "pctype", 
                    DataField = "colorid", DisplayFields = "pcusercode,pcfullname",
				    ColumnName = "colorid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
				new TorvoDexColumnBase{ TypeName = "pstype", 
                    DataField = "sizeid", DisplayFields = "psusercode,psfullname",
				    ColumnName = "sizeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase{
                    DataField = "assist1", 
				    ColumnName = "assist1", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase{
                    DataField = "assist2", 
				    ColumnName = "assist2", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase{
                    DataField = "assist3", 
				    ColumnName = "assist3", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase{
                    DataField = "assist4", 
				    ColumnName = "assist4", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase{
                    DataField = "assist5", 
				    ColumnName = "assist5", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase{
                    DataField = "assist6", 
				    ColumnName = "assist6", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase{
                    DataField = "assist7", 
				    ColumnName = "assist7", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase{
                    DataField = "assist8", 
				    ColumnName = "assist8", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                //数据统计
                 new TorvoDexColumnBase
                        { Caption = "零售销售", 
                            ColumnName = "lsxs", 
				            IsVisible = true, 
                            ColumnType = typeof(Column).ToString(), 
                            Children = new List<TorvoDexColumnBase> 
                                {
                                    new TorvoDexColumnBase{ Caption="数量",
                                        DataField="saleqty",   
                                        TypeName = "qty", 
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="参考金额",
                                        DataField="saletotal",  
                                        TypeName = "total",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() }
                            } },
                     new TorvoDexColumnBase
                        { Caption = "零售退货", 
                            ColumnName = "lsth", 
				            IsVisible = true, 
                            ColumnType = typeof(Column).ToString(), 
                            Children = new List<TorvoDexColumnBase> 
                                {
                                    new TorvoDexColumnBase{ Caption="数量",
                                        DataField="backqty",   
                                        TypeName = "qty", 
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="参考金额",
                                        DataField="backtotal",  
                                        TypeName = "total",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() }
                            } },
                       new TorvoDexColumnBase
                        { Caption = "实际销售", 
                            ColumnName = "sjxs", 
				            IsVisible = true, 
                            ColumnType = typeof(Column).ToString(), 
                            Children = new List<TorvoDexColumnBase> 
                                {
                                    new TorvoDexColumnBase{ Caption="数量",
                                        DataField="qty",   
                                        TypeName = "qty", 
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="参考金额",
                                        DataField="total",  
                                        TypeName = "total",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="平均折扣%",
                                        DataField="discount",  
                                        TypeName = "dis",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="平均单价",
                                        DataField="price",   
                                        TypeName = "price",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="价税合计",
                                        DataField="tax_total",   
                                        TypeName = "total",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="抽成额",
                                        DataField="deducttotal",   
                                        TypeName = "total",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = !AppUtils.IsJmOperator, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="税额",
                                        DataField="taxtotal",   
                                        TypeName = "tax",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="毛利额",
                                        DataField="profittotal",   
                                        TypeName = "total",
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() },
                                    new TorvoDexColumnBase{ Caption="毛利额占比%",
                                        DataField="profitrate",   
                                        DecimalScale=2,
                                        RoundMode = DataDigits.Digits_QtyRound, 
								        IsVisible = true, 
                                        ColumnType = typeof(XWNumberColumn).ToString() }
                            } }
            };

            FzDrpGridUtils.AppendColumnByUser(grid, columns);
            AddPtypeAssists(grid);
        }

        /// <summary>
        /// 初始化图形X轴选择器的选项
        /// </summary>
        /// <param name="selector">被初始化的选择器</param>
        /// <param name="queruData">初始化数据</param>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // Only these three grouping fields can become chart X axes. ptypeid1 to ptypeid3,
            // colorid, sizeid and the assist fields are never offered, even when they are selected
            // in the query.
            IHashObject dimensions = new HashObject();
            dimensions.Add(new string[]{"ptypeid", "branchid", "etypeid"},
                new object[] { "商品", "机构", "经手人" });
            // Options follow the order of the comma-separated dlistfield value and empty entries
            // are dropped. A missing or empty value produces an empty option list.
            string qryFields = queruData.GetValue<string>("dlistfield", "");
            string[] fieldLists = qryFields.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            var columns = new HashObjectList();
            foreach (var fld in fieldLists)
            {
                // showfield names the display field for the chart. It is "bcfullname" for
                // branchid, and otherwise the field's first letter plus "fullname", so ptypeid
                // gives "pfullname" and etypeid gives "efullname". These match the DisplayFields
                // set in InitRptGridColumns.
                if (dimensions.ContainsKey(fld))
                        columns.Add(new HashObject(new string[] { "text", "key", "showfield" },
                        new object[] { dimensions.GetValue<string>(fld), fld, 
                        string.Format("{0}fullname", fld.Contains("branchid") ? "bc" : fld.Substring(0, 1)) }));
            }

            selector.DataSource = columns;
        }

        /// <summary>
        /// 初始化图形Y轴选择器的选项
        /// </summary>
        /// <param name="grid">被初始化的选择器</param>
        /// <param name="queruData">初始化数据</param>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Ten chartable measures. discount, price and profitrate are not in this map, so they
            // never appear as Y options even when selected.
            IHashObject dimensions = new HashObject();
            dimensions.Add(
                new string[]{"saleqty","saletotal","backqty","backtotal","qty","total","tax_total",
                "deducttotal","taxtotal","profittotal"},
                new object[] { "零售销售数量", "零售销售参考金额","零售退货数量", "零售退货参考金额","实际销售数量", 
                    "实际销售参考金额", "价税合计","抽成额","税额","毛利额" });
            
            var columns = new HashObjectList();
            // Options follow the order of ddistdetailfield, each starting unchecked; fields
            // outside the map are skipped.
            string qryFields = queruData.GetValue<string>("ddistdetailfield", "");
            string[] fieldLists = qryFields.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var fld in fieldLists)
            {

                if (dimensions.ContainsKey(fld)) columns.Add(new HashObject(new string[] { "text", "key", "Checked" },
                    new object[] { dimensions.GetValue<string>(fld), fld, false }));
            }

            grid.DataSource = columns;
        }

        /// <summary>
        /// Recomputes column visibility from the query before each refresh: fields listed in
        /// dlistfield and ddistdetailfield are shown, category levels are shown according to
        /// ptypecategory, and profit columns are masked when the report right is missing.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {

            (grid as DrpGrid).ClearVisibleColumns();
            // Builds one comma-wrapped, lowercased lookup string. For example, dlistfield
            // "ptypeid,branchid" with ddistdetailfield "qty,total" gives
            // ",ptypeid,branchid,qty,total,". With an empty dlistfield the joining comma is left
            // out, giving ",qty,total,".
            string selectedfields = queryParams.GetValue<string>("dlistfield", "");
            string comma = string.IsNullOrEmpty(selectedfields) ? "" : ",";
            selectedfields = string.Format(",{0}{1}{2},", 
                selectedfields, comma,
                queryParams.GetValue<string>("ddistdetailfield", "")).ToLower();
            // Report permission table read from the server context.
            var reportSpRight = ServerContext["ReportPowerList"] as IHashObject;
            // When SPLSFX_CBCK is absent, the default is true only for user ID "00000". Without
            // the right, the profit amount and profit rate cells show "****" in place of their
            // values.
            if (!reportSpRight.GetValue<bool>("SPLSFX_CBCK", AppUtils.UserID.Equals("00000")))
            {
                grid.Columns["profittotal"].ReplaceText = "****";
                grid.Columns["profitrate"].ReplaceText = "****";
            }
            foreach (var column in grid.Columns)
            {
                // A column counts as unselected when it has no DataField, or when its trimmed,
                // lowercased field is not found comma-wrapped in the lookup string.
                if (column.DataField == null || selectedfields.IndexOf(string.Format(",{0},", 
                    column.DataField.ToLower().Trim()))<0) //如果在选择字段不显示 
                {
                    // Base info columns are hidden through the report's visibility register. Other
                    // columns are hidden at both design and run time, and the grid's common
                    // visibility is updated only when there is a field name to pass.
                    if (column is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    else
                    {

                        column.DesignVisible = false;
                        column.IsVisible = false;
                        if(column.DataField!=null)
                            (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                    }
                }
                else if (column is XWBaseInfoColumn)
                {
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                    // Selected base info columns are added to the grid's visible set and also
                    // marked visible in the register.
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                }
                else
                {
                    // Selected plain columns are shown on the column itself and in the grid's
                    // common visibility.
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
               

                //处理商品分类 和商品类别字段显示个数
                if (selectedfields.IndexOf("ptypecategory") == -1) continue;
                // The category step runs only when "ptypecategory" occurs in the lookup string,
                // using a plain substring search. It runs per column, after that column's
                // visibility was set above, so it can show again a category column that was just
                // hidden.
                string[] selectedCategoryFields = queryParams.GetValue<string>("ptypecategory", "")
                    .Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                // Matches only the eight-character level columns ptypeid1, ptypeid2 and ptypeid3.
                // Plain ptypeid has seven characters and is skipped.
                if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                {
                    // The number of levels shown equals the count of ticked categories, with a
                    // minimum of one. Ticking "1,2" gives 2, so ptypeid1 and ptypeid2 are shown
                    // and ptypeid3 keeps its earlier state. Only the count matters, so "1,3" also
                    // shows levels 1 and 2.
                    int ptypeshowlvl = selectedCategoryFields.Length == 0 ? 1 : selectedCategoryFields.Length;
                    // Character 7 is the level digit, so "ptypeid3" gives 3.
                    if (Convert.ToInt32(column.DataField.Substring(7, 1)) > ptypeshowlvl)
                        continue;

                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
            }
        }

        /// <summary>
        /// 初始化查询条件下拉列表
        /// </summary>
        /// <param name="queryControlDict">查询控件名数组</param>
        /// <param name="queryCheckBoxDict">复选框名称数组</param>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            #region 统计方式
            // Pre-ticks all thirteen measure fields, so every figure is selected by default under
            // the ddistdetailfield key that SetRptGridBeforeRefresh reads.
            CheckBoxList clist = queryControlDict["ddistdetailfield"] as CheckBoxList;

            clist.Value = new object[]{"saleqty", "saletotal", "backqty", "backtotal", "qty","total", "discount","price", 
                "tax_total", "deducttotal", "taxtotal", "profittotal","profitrate" };
            // For these operators, the deduction amount option is removed from the list and left
            // out of the default selection, which matches the deducttotal column being created
            // hidden.
            if (AppUtils.IsJmOperator) 
            {   
                // 过滤allib 中的抽成额
                IHashObjectList dlist = clist.DataSource as IHashObjectList;
                IHashObject item = null;
                // Finds the first option whose text contains "抽成额" (deduction amount). The removal
                // happens after the loop, so the list is not modified while it is being
                // enumerated.
                foreach (IHashObject li in dlist)
                {
                    if (li.GetValue<string>("text").Contains("抽成额"))
                    {
                        item = li;
                        break;
                    }
                }
                if (item != null) dlist.Remove(item);
                                
                clist.Value = new object[]{"saleqty", "saletotal", "backqty", "backtotal", "qty","total", "discount","price", 
                "tax_total", "taxtotal","profittotal","profitrate"};
            }
            #endregion

            #region  商品类别
            // Values to pre-tick in the dlistfield grid. Only "ptypecategory" is listed, so that
            // row starts checked, which lets the category-level step in SetRptGridBeforeRefresh
            // run.
            IHashObject notAllowSelCate = new HashObject(new string[] { "ptypecategory" }, 
                new object[] { "" });
            Galbenia.Windows.Controls.DataGrid clist3 = queryControlDict["dlistfield"] as Galbenia.Windows.Controls.DataGrid;
            IList tmpDatasources = clist3.SaveData();
            
            foreach (IHashObject obj in tmpDatasources)
            {
                // Only rows whose value key matches a listed key get their checked flag set; all
                // other rows are left as they are.
                if (notAllowSelCate.ContainsKey(obj.GetValue<string>("value", "")))
                {
                    obj["checked"] = true;
                }
            }
            #endregion

            #region 销售价格

            // Sales price dropdown in list-only mode, bound to the text/value items from
            // GetPrice_RSB. A "单据单价" (document unit price) entry with an empty value is inserted
            // first and selected as the default.
            DropDownEdit dpetmp = queryControlDict["salepriceid"] as DropDownEdit;

            IList listtmp = base.Service.GetPrice_RSB();
            dpetmp.DropDownStyle = DropDownStyle.DropDownList;
            dpetmp.DataTextField = "text";
            dpetmp.DataValueField = "value";
            dpetmp.DataSource = listtmp;

            // The value is cleared before the extra item is inserted, and SelectedIndex 0 then
            // selects that inserted item.
            dpetmp.Value = "";
            Galbenia.Windows.Controls.ListItem itemtmp = new Galbenia.Windows.Controls.ListItem();
            itemtmp.Text = "单据单价";
            itemtmp.Value = "";
            dpetmp.Items.Insert(0, itemtmp);
            dpetmp.SelectedIndex = 0;
            #endregion

            #region 停用商品

            // Stopped goods are included by default.
            Galbenia.Windows.Controls.CheckBox cbTmp = queryControlDict["containsstop"] as Galbenia.Windows.Controls.CheckBox;
            cbTmp.IsChecked = true;
            #endregion

            #region 商品分类

            // Defaults to one ticked category, which SetRptGridBeforeRefresh turns into a level
            // count of 1, so only ptypeid1 is shown, the same as Grid_Loaded.
            CheckBoxList hoctypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            hoctypecategory.Value = new object[] { "1"};
            #endregion

            #region 经营分类
            // When AppUtils.IsJmOperator is true, the ctypeid filter is set to the user's own
            // branch, disabled for editing, and its checkbox is ticked so the filter stays applied
            // with that value.
            XWSelectorEdit see = queryControlDict["ctypeid"
                ] as XWSelectorEdit;
            
                if (AppUtils.IsJmOperator)
                {
                    see.Value = AppUtils.branchid;
                    see.Text = AppUtils.branchname;
                    see.IsEnabled = false;
                    (queryCheckBoxDict["ctypeid"]).IsChecked = true;
                }
            #endregion

           
            
            (queryCheckBoxDict["salepriceid"]).IsChecked = true;
            (queryCheckBoxDict["dlistfield"]).IsChecked = true;
            (queryCheckBoxDict["ddistdetailfield"]).IsChecked = true;
            (queryCheckBoxDict["ptypecategory"]).IsChecked = true;
        }
    }
}
