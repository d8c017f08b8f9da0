/*
 * Builds and drives a retail goods sales total report on top of the base report template: it
 * defines the grid's columns, presets the query form, feeds the chart axis pickers, and on each
 * refresh decides which columns show, merge and come first. The grouping list "dlistfield" and the
 * detail list "ddistdetailfield" from the query parameters steer nearly every step.
 * SetRptGridBeforeRefresh keeps the latest parameters in _queryParams, which Grid_AfterDataBind
 * reads later. ReSortGridColumn then puts the grouping columns first, in the order they were
 * chosen. Numbered goods category columns ptypeid1 to ptypeid3 are shown up to the number of
 * categories picked in "ptypecategory".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using SelneFen.Controls;
using CarpaClient.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient;
using ColumnBase = Galbenia.Windows.Controls.Column;

namespace SelneFen.Report
{
    public class GoodsRetailTotalAnalyseAction : CarpaClient.SysUtils.ReportTemplateAction
    {
        /// <summary>
        /// Holds the query parameters from the last SetRptGridBeforeRefresh call; stays null until
        /// the first refresh, and Grid_AfterDataBind does nothing while it is null.
        /// </summary>
        public HashObject _queryParams = null;

        /// <summary>
        /// Hooks the grid's bind and load events after the base setup, then marks the base-info
        /// columns that start hidden.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            ((DataGrid)Grid).BeforeDataBind += Grid_BeforeDataBind;
            ((FrameworkElement)Grid).Loaded += Grid_Loaded;
            // ptypeid1 is left out of this register, so it is the one category level not hidden at
            // start, matching Grid_Loaded, which makes only ptypeid1 visible.
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("branchid", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
            RptGridColInitVisibleStateRegister.Add("ktypeid", false);
        }

        /// <summary>
        /// Recomputes AutoMerge on every bind, so a flag set for an earlier, non-empty result never
        /// carries over to the next one.
        /// </summary>
        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // With zero rows, every column ends up with AutoMerge false and DefaultRowCount
            // becomes 0.
            int rowsCount = ((DataGrid) Grid).DataSource.Count;
            foreach (Column column in ((DataGrid) Grid).Columns)
            {
                // Only visible columns with "$" or "assist" in their ColumnName merge equal cells;
                // both branches set the same value and differ only in the name test.
                if (column.IsVisible && column.ColumnName.Contains("$") && rowsCount!=0)
                {
                    column.AutoMerge = true;
                }
                else if (column.IsVisible && column.ColumnName.Contains("assist") && rowsCount!=0)
                {
                    column.AutoMerge = true;
                }
                else
                {
                    column.AutoMerge = false;
                }
            }
            ((DataGrid)Grid).DefaultRowCount = rowsCount == 0 ? 0 : rowsCount;
        }

        /// <summary>
        /// On load, resets the grid's visible-column list so that only listed base-info columns are
        /// on it, and registers the size expand mapping.
        /// </summary>
        protected void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Names are wrapped in commas and matched as ",name,", so only whole names match:
            // "ptypeid1" gives ",ptypeid1," and is found, while "ptypeid" gives ",ptypeid," and is
            // not.
            var columns = ",ptypeid1,";
            var grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (Column column in ((DataGrid)grid).Columns)
            {
                if ((column is XWBaseInfoColumn) && columns.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                {
                    grid.AddVisibleColumn(column.DataField);
                }
            }
            // Maps the "_saleqty" field to the "saleqtyExpand" child column of the qtyDetail group
            // built in InitRptGridColumns.
            var expandColumns = new Dictionary<string, string>();
            expandColumns.Add("_saleqty", "saleqtyExpand");
            grid.ExpandColumns = expandColumns;
        }

        /// <summary>
        /// Sets the numbered category columns from the stored _queryParams, showing levels up to
        /// the number of chosen categories when grouping includes "ptypecategory" and hiding them
        /// all otherwise.
        /// </summary>
        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            if (_queryParams == null)
                return;

            var dlistFields = _queryParams.GetValue<string>("dlistfield", "").ToLower();
            var ddistdetailfields = _queryParams.GetValue<string>("ddistdetailfield", "").ToLower();
            string[] dlistFieldList = dlistFields.Split(new[] { ','}, StringSplitOptions.RemoveEmptyEntries);
            ddistdetailfields = "," + ddistdetailfields + ",";
            // A plain substring test on the lowercased grouping list.
            if (dlistFields.IndexOf("ptypecategory") >= 0)
            {
                foreach (Column column in ((DataGrid)Grid).Columns)
                {
                    // The category list is parsed again for every column; each column gets the
                    // same result.
                    string[] ptypecategory = _queryParams.GetValue<string>("ptypecategory", "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Only the 8-character DataFields containing "ptypeid" are picked, which are
                    // ptypeid1, ptypeid2 and ptypeid3; the plain "ptypeid" has 7 characters and is
                    // not touched.
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        // No category chosen still counts as one level, so ptypeid1 stays visible.
                        int categoryCount = ptypecategory.Length == 0 ? 1 : ptypecategory.Length;
                        // The eighth character is the level digit and must be a digit, or
                        // Convert.ToInt32 throws a FormatException. With ptypecategory "1,2" the
                        // count is 2, so ptypeid1 and ptypeid2 are shown and ptypeid3 is hidden.
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= categoryCount)
                        {
                            (Grid as DrpGrid).AddVisibleColumn(column.DataField);
                            ChangeRptGridColumnVisibleState(column.DataField, true);
                        }
                        else
                        { 
                            ChangeRptGridColumnVisibleState(column.DataField, false);  
                        }
                    }
                }

            }
            else
            {
                // Without category grouping, every numbered category column is hidden.
                foreach (Column column in ((DataGrid) Grid).Columns)
                {
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    }
                }
            }
          
            

        }


        /// <summary>
        /// Fixed data procedure name handed to the base report template.
        /// </summary>
        protected override string DataProcName
        {
            get { return "GoodsRetailTotal"; }
        }

        /// <summary>
        /// Defines every column the report can show; visibility is decided later by
        /// SetRptGridBeforeRefresh and the bind handlers.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            
            // Base-info columns show a code and a name through their DisplayFields, and the first
            // letters of those fields ("p", "k") match the showfield names built in
            // InitChartXSelectorItems. The ptypeid1 to ptypeid3 DataFields must stay 8 characters
            // long with the level digit last, because the category logic reads the eighth
            // character. The assist columns start hidden, and the qtyDetail group holds the
            // saleqtyExpand child used by the expand mapping.
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase> 
			{
                new TorvoDexColumnBase { TypeName = "bctype", DataField = "branchid",  DisplayCaptions = "机构编号,机构名称", DisplayFields = "bcusercode,bcfullname",ColumnName = "bctype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid1",   DisplayCaptions = "商品类别1编号,商品类别1名称", DisplayFields = "pusercode,pfullname",ColumnName = "ptypeid1", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid2",    DisplayCaptions = "商品类别2编号,商品类别2名称", DisplayFields = "pusercode,pfullname",ColumnName = "ptypeid2", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid3",    DisplayCaptions = "商品类别3编号,商品类别3名称", DisplayFields = "pusercode,pfullname",ColumnName = "ptypeid3", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid",  DisplayCaptions = "商品编号,商品名称", DisplayFields = "pusercode,pfullname",ColumnName = "ptypeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "pctype", DataField = "colorid",    DisplayFields = "pcusercode,pcfullname",ColumnName = "colorid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "pstype", DataField = "sizeid",     DisplayFields = "psusercode,psfullname",ColumnName = "sizeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "ktype", DataField = "ktypeid",     DisplayFields = "kusercode,kfullname",ColumnName = "ktypeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { DataField = "assist1",ColumnName = "assist1",  IsVisible = false, ColumnType = typeof(TextColumn).ToString() }, 
				new TorvoDexColumnBase { DataField = "assist2",ColumnName = "assist2",  IsVisible = false, ColumnType = typeof(TextColumn).ToString() }, 
				new TorvoDexColumnBase { DataField = "assist3",ColumnName = "assist3",  IsVisible = false, ColumnType = typeof(TextColumn).ToString() }, 
				new TorvoDexColumnBase { DataField = "assist4",ColumnName = "assist4",  IsVisible = false, ColumnType = typeof(TextColumn).ToString() }, 
				new TorvoDexColumnBase { DataField = "assist5",ColumnName = "assist5",  IsVisible = false, ColumnType = typeof(TextColumn).ToString() }, 
				new TorvoDexColumnBase { DataField = "assist6",ColumnName = "assist6",  IsVisible = false, ColumnType = typeof(TextColumn).ToString() }, 
				new TorvoDexColumnBase { DataField = "assist7",ColumnName = "assist7",  IsVisible = false, ColumnType = typeof(TextColumn).ToString() }, 
				new TorvoDexColumnBase { DataField = "assist8",ColumnName = "assist8",  IsVisible = false, ColumnType = typeof(TextColumn).ToString() }, 
				new TorvoDexColumnBase { Caption= "尺码",ColumnName = "qtyDetail", IsVisible = false,ColumnType= typeof(Column).ToString(),
                        Children = new List<TorvoDexColumnBase>()
                        {
                            new TorvoDexColumnBase{ ColumnName="saleqtyExpand",TypeName="qty",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                         }
                    },

                new TorvoDexColumnBase { Caption="上市日期", DataField = "startdate", IsVisible = true,RoundMode=DataDigits.Digits_QtyRound, ColumnType = typeof(TextColumn).ToString() }, 
                new TorvoDexColumnBase { Caption="过季日期", DataField = "enddate", IsVisible = true, ColumnType = typeof(TextColumn).ToString() }, 
                new TorvoDexColumnBase { Caption="当前日期", DataField = "nowdate", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
				
                new TorvoDexColumnBase { Caption= "销售数量", TypeName ="qty",DataField = "saleqty", ColumnName = "saleqty",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString()  },
                new TorvoDexColumnBase { Caption= "销售金额", TypeName ="total",DataField = "saletotal", ColumnName = "saletotal",IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()  },
                new TorvoDexColumnBase { Caption="最高销量", DataField = "maxqty",DecimalScale = AppUtils.Pub_Qty, RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,  ColumnType = typeof(NumberColumn).ToString()  },
                new TorvoDexColumnBase { Caption="最高销售日期", DataField = "maxsaledate", IsVisible=true, ColumnType = typeof(TextColumn).ToString()  },
                new TorvoDexColumnBase { Caption="日均销量", DataField = "avgdayqty", DecimalScale = AppUtils.Pub_Qty, RoundMode=DataDigits.Digits_QtyRound,IsVisible=true, ColumnType = typeof(NumberColumn).ToString()  },
                new TorvoDexColumnBase { Caption="店均销量", DataField = "avgstoreqty",DecimalScale = AppUtils.Pub_Qty, RoundMode=DataDigits.Digits_QtyRound, IsVisible=true, ColumnType = typeof(NumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="在库数", TypeName ="qty",DataField = "stockqty",ColumnName = "stockqty", IsVisible=true ,RoundMode=DataDigits.Digits_QtyRound,  ColumnType = typeof(XWNumberColumn).ToString()  },
                new TorvoDexColumnBase { Caption="预计销售天数", DataField = "daysqty",DecimalScale =2, RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,  ColumnType = typeof(NumberColumn).ToString()  },
                
			};
            // Columns are appended first so that AddPtypeAssists works on a grid that already
            // holds them.
            CarpaClient.SysUtils.FzDrpGridUtils.AppendColumnByUser(grid, columns);
            AddPtypeAssists(grid);
        }

        /// <summary>
        /// Fills the chart X-axis picker with the grouping fields that can serve as an axis, in the
        /// order they appear in dlistfield.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            HashObject xMap = new HashObject();
            xMap.Add(new[] { "ptypeid", "branchid", "ktypeid" }, new object[] { "商品", "机构", "仓库" });

            HashObjectList dataSource = new HashObjectList();
            
            // Removing the "ptypecategory" text leaves an empty entry that Split drops:
            // "ptypecategory,ptypeid,branchid" becomes ",ptypeid,branchid" and then
            // ["ptypeid","branchid"].
            string dlistField = queryParams.GetValue<string>("dlistfield","").Replace("ptypecategory", "");
            string[] fields = dlistField.Split(new[] {","},StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in fields)
            {
                // Fields without an xMap caption, such as colorid or sizeid, get no axis entry.
                if (xMap.ContainsKey(item))
                {
                    // Branch columns display "bcfullname", which the first-letter rule below would
                    // not produce (it would give "bfullname"), so branchid gets its own entry.
                    if (item.Equals("branchid"))
                    {
                        dataSource.Add(new HashObject(new[] { "text", "key", "showfield" }, new object[] { "机构", "branchid", "bcfullname" }));
                    }
                    else
                    {
                        // The show field is the first letter of the key plus "fullname": ptypeid
                        // gives "pfullname" and ktypeid gives "kfullname", matching those columns'
                        // DisplayFields.
                        dataSource.Add(new HashObject(new[] { "text", "key", "showfield" }, new object[] { xMap.GetValue<string>(item), item, item.Substring(0, 1) + "fullname" }));
                    }
                }
            }

            selector.DataSource = dataSource;
            // Selects the first axis, or nothing (-1) when no grouping field qualified.
            selector.SelectedIndex = dataSource.Count > 0 ? 0 : -1;
        }


        /// <summary>
        /// Lists the chosen detail fields that have a Y-axis caption as rows of the given grid,
        /// each with "Checked" starting false.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            HashObject yMap = new HashObject();
            yMap.Add(new[] { "saleqty", "saletotal", "stockqty" }, new object[] { "销售数量", "销售金额", "在库数" });

            HashObjectList dataSource = new HashObjectList();
            string ddistdetailfield = queryParams.GetValue<string>("ddistdetailfield", "");
            string[] fields = ddistdetailfield.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in fields)
            {
                if (yMap.ContainsKey(item))
                {
                    dataSource.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { yMap.GetValue<string>(item), item, false }));
                }
            }

            grid.DataSource = dataSource;

            // Both branches yield dataSource.Count, so an empty list gives a row count of 0.
            grid.DefaultRowCount = dataSource.Count > 0 ? dataSource.Count : 0;
        }


        /// <summary>
        /// Adds the check-time range to the base's initial query values.
        /// </summary>
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            IList result = base.CreateInitQueryValues(PrevQueryParams, timeRange);

            // Since allInitialize is true, each || short-circuits and PrevQueryParams is never
            // read, so both entries are always added when timeRange is not null, even if
            // PrevQueryParams is null.
            bool allInitialize = true;

            // With a null timeRange, the base values are returned unchanged.
            if (timeRange != null)
            {
                HashObject item = null;
                if (allInitialize || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    // Each value is a fieldname/fieldvalue pair: checktime_s takes BeginDate and
                    // checktime_e takes EndDate.
                    item = new HashObject();
                    item["fieldvalue"] = timeRange["BeginDate"];
                    item["fieldname"] = "checktime_s";
                    result.Add(item);
                }

                if (allInitialize || !PrevQueryParams.ContainsKey("billdate_e"))
                {
                    item = new HashObject();
                    item["fieldvalue"] = timeRange["EndDate"];
                    item["fieldname"] = "checktime_e";
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Runs before each refresh; it stores the parameters and sets column visibility and
        /// display mode from the combined grouping and detail lists.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // Kept so that Grid_AfterDataBind can apply the category levels after binding.
            _queryParams = queryParams;
            (grid as DrpGrid).ClearVisibleColumns();
            var rptVisibleFields = queryParams.GetValue<string>("dlistfield", "");
            // Joins the two lists with a comma only when the grouping list is non-empty:
            // "ptypeid,colorid,sizeid" plus "saleqty" gives "ptypeid,colorid,sizeid,saleqty".
            rptVisibleFields = string.Format("{0}{1}{2}", rptVisibleFields, (string.IsNullOrEmpty(rptVisibleFields) ? "" : ","), queryParams.GetValue<string>("ddistdetailfield", ""));
            bool visibleMode = false;
            // Strings shorter than 3 characters cannot hold the needed field names, so visibleMode
            // stays false.
            if (rptVisibleFields.Length >= 3)
            {
                string[] groupFieldList = queryParams.GetValue<string>("dlistfield", "").Split(new[] {","},StringSplitOptions.RemoveEmptyEntries);
                // The display mode is enabled only when goods is the first grouping field and
                // colorid, sizeid and saleqty all appear; the example above meets this.
                if (groupFieldList.Length > 0 && groupFieldList[0].Equals("ptypeid")
                    && rptVisibleFields.IndexOf("colorid") >= 0&& rptVisibleFields.IndexOf("sizeid") >= 0 && rptVisibleFields.IndexOf("saleqty") >= 0)
                    visibleMode = true;
            }
            SetDisplayModeVisible = visibleMode;
            foreach (Column column in ((DataGrid)grid).Columns)
            {
                // A plain substring test over the joined string, unlike the comma-wrapped test in
                // Grid_Loaded, so a DataField found inside a longer listed name also counts as
                // listed.
                if (column.DataField != null && rptVisibleFields.IndexOf(column.DataField.ToLower().Trim()) >= 0)
                {
                    // Base-info columns change visibility through the report register and the
                    // grid's visible-column list, while other columns use IsVisible and
                    // SetCommonColumnVisible.
                    if (column is XWBaseInfoColumn)
                    {
                        ChangeRptGridColumnVisibleState(column.DataField, true);
                        (grid as DrpGrid).AddVisibleColumn(column.DataField);
                    }
                    else
                    {
                        column.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                    }
                }
                else
                {
                    if (column is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    else
                    {
                        column.IsVisible = false;
                        if (column.DataField != null)
                        {
                            // Unlisted columns whose DataField contains "_saleqty" keep their
                            // common visibility while visibleMode is on; they are hidden there
                            // only when the mode is off.
                            if (column.DataField.IndexOf("_saleqty") == -1)
                                (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                            else//_saleqty 为 列三级表头字段
                            {
                                if (!visibleMode)
                                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                            }
                        }
                    }
                }
                // Expand columns can be shown in design only in the colour-and-size display mode.
                if (column.ColumnName.ToLower().IndexOf("expand") != -1)//扩展列
                {
                    column.DesignVisible = visibleMode ;
                }

                // Only shows category levels; unlisted ones were already hidden above, so levels
                // beyond the chosen count stay hidden.
                if (rptVisibleFields.IndexOf("ptypecategory") != -1)
                {
                    string[] ptypecategory = queryParams.GetValue<string>("ptypecategory", "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        int categoryCount = ptypecategory.Length == 0 ? 1 : ptypecategory.Length;
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= categoryCount)
                        {
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                            ChangeRptGridColumnVisibleState(column.DataField, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Presets the query form: goods and category grouping pre-checked, default detail fields,
        /// level 1 category, and for some operators a fixed branch.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // The end-date field cannot be edited.
            queryControlDict["billdate_e"].IsEnabled = false;
            string[] relateFields = new[] { "ptypecategory", "ptypeid" };
            // Used only as a set of keys; the empty values are never read.
            HashObject groupFields = new HashObject(relateFields, new object[] { "", "" });
            DataGrid dlistfield = queryControlDict["dlistfield"] as DataGrid;
            // Rows of the grouping grid whose "value" is ptypecategory or ptypeid are pre-checked.
            IList objlist = dlistfield.SaveData();
            foreach (IHashObject item in objlist)
            {
                if (groupFields.ContainsKey(item.GetValue<string>("value", "")))
                {
                    item["checked"] = true;
                }
            }

            CheckBox containsstop = queryControlDict["containsstop"] as CheckBox;
            // The containsstop check box starts checked.
            containsstop.IsChecked = true;
            //1级多选默认查询1级类
            var checkBoxList = (queryControlDict["ptypecategory"] as CheckBoxList);
            checkBoxList.DataTextField = "text";
            checkBoxList.DataValueField = "value";
            // Level 1 is chosen by default, so the first category level is queried unless changed.
            checkBoxList.Value = new object[]{"1"};

            //默认过滤字段
            var ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // All detail fields defined as report columns start selected.
            ddistdetailfield.Value = new object[] { "startdate", "enddate", "nowdate", "saleqty", "saletotal", "maxqty", "maxsaledate", "avgdayqty", "avgstoreqty", "stockqty", "daysqty" };

            //指定查询条件为用户所属机构
            var branchid = AppUtils.branchid;
            var branchname = AppUtils.branchname;
            var branchQueryCtrl = queryControlDict["branchid"] as XWSelectorEdit;
            // When IsJmOperator is true, the branch filter is fixed to the user's own branch,
            // checked, and locked.
            if (AppUtils.IsJmOperator)
            {
                branchQueryCtrl.Value = branchid;
                branchQueryCtrl.Text = branchname;
                queryCheckBoxDict["branchid"].IsChecked = true;
                branchQueryCtrl.IsEnabled = false;
                queryCheckBoxDict["branchid"].IsChecked = true;

            }

            // Both field lists start checked, so their selections are included in the query.
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }

        /// <summary>
        /// Puts the grouping columns first, in grouping order, each followed by its "$" assist
        /// columns in grid order; other columns keep their DisplayIndex.
        /// </summary>
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            // dlistfield wins; groupfield is read only when the dlistfield key is missing.
            string groupField = null;//决定分组参数
            if (queryParams.ContainsKey("dlistfield"))
            {
                groupField = string.Format("{0}", queryParams.GetValue<string>("dlistfield", ""));
            }
            if (groupField == null && queryParams.ContainsKey("groupfield"))
            {
                groupField = queryParams.GetValue<string>("groupfield");
            }
            if (groupField != null)
            {
                // Split keeps empty entries, so an empty dlistfield yields one "" key, which then
                // collects the columns whose DataField is null or empty.
                string[] groupFields = groupField.ToLower().Split(',');
                HashObject columnsDict = new HashObject();
                foreach (string item in groupFields)
                {
                    columnsDict.Add(item, new List<ColumnBase>());
                }

                List<ColumnBase> columns = null;
                string dataField = null;
                foreach (ColumnBase column in ((DataGrid)Grid).Columns)
                {
                    dataField = (column.DataField ?? "").ToLower();
                    // A "$" column joins every group whose name starts its DataField, so one with
                    // a DataField beginning "ptypeid1" falls under both ptypeid and ptypeid1 if
                    // both are grouped, and the later group's index wins.
                    if ((column.ColumnName ?? "").Contains("$"))//辅助列
                    {
                        foreach (string item in groupFields)
                        {
                            if (dataField.StartsWith(item))
                            {
                                columns = columnsDict.GetValue<List<ColumnBase>>(item);
                                columns.Add(column);
                            }
                        }
                    }
                    else if (columnsDict.ContainsKey(dataField))
                    {
                        columns = columnsDict.GetValue<List<ColumnBase>>(dataField);
                        columns.Add(column);
                    }
                }

                // Indexes run from 0 across groups in order: with "branchid,ptypeid", branchid and
                // its assist columns take 0, 1, ... and ptypeid's columns continue from there.
                int displayIndex = 0;
                foreach (string item in groupFields)
                {
                    columns = columnsDict.GetValue<List<ColumnBase>>(item);
                    foreach (ColumnBase column in columns)
                    {
                        column.DisplayIndex = displayIndex;
                        displayIndex++;
                    }
                }
            }
        }


    }
}
