/*
 * Runs a retail time-period report. It defines the grid's columns, fills query defaults, validates
 * the query input, and shows or hides columns to match the chosen configuration.
 * SetRptGridBeforeRefresh picks the visible columns and stores the query in _queryParams.
 * Grid_AfterDataBind reads that stored query to filter distribution columns, so until the first
 * refresh that handler does nothing. The chart X and Y selectors are built from the same query
 * keys, dlistfield and ddistdetailfield.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.SysUtils;
using DalreMex.SysUtils;
using Carpa.Collections;
using CarpaClient.Controls;


namespace CarpaClient.Report
{
    /// <summary>
    /// 零售时段统计分析
    /// </summary>
    public class RetailTimeAnalyseAction : CarpaClient.SysUtils.ReportTemplateAction
    {
        /// <summary>
        /// Subscribes the handlers that adjust columns on grid load and around each data bind, then
        /// registers six base-information fields as initially hidden.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Grid.Loaded += new System.Windows.RoutedEventHandler(Grid_Loaded);
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);

            // Keys are DataField values (branchid, ptypeid), not the column names bctype and ptype
            // set in InitRptGridColumns. ptypeid1 is not registered here, and it is the one column
            // Grid_Loaded shows.
            RptGridColInitVisibleStateRegister.Add("branchid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);

        }

        /// <summary>
        /// 页面和grid加载时的处理
        /// </summary>
        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Commas on both sides make the lookup match whole names only: ",ptypeid1," is found,
            // but ",ptypeid," is not a substring of it.
            string retailAssistStr = ",ptypeid1,";
            

            DrpGrid gridctl = sender as DrpGrid;
            // The visible list is emptied first, so only the columns re-added below are shown.
            gridctl.ClearVisibleColumns();

            foreach (Galbenia.Windows.Controls.Column item in gridctl.Columns)
            {
                //显示固定的基本信息列
                if (item is XWBaseInfoColumn
                    && retailAssistStr.IndexOf(string.Format(",{0},", item.DataField.ToLower())) != -1)
                {
                    gridctl.AddVisibleColumn(item.DataField);
                }
            }
        }

        /// <summary>
        /// Turns on merging of adjacent equal cells only for visible grouping columns (names
        /// containing "$" or "assist") and only when rows exist. Every other column, and every
        /// column when the source is empty, has merging turned off, so a setting left from an
        /// earlier bind does not carry over.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            Int32 count = Grid.DataSource.Count;

            foreach (Galbenia.Windows.Controls.Column column in Grid.Columns)
            {
                //设置机构、商品、类别、颜色、尺码和辅助信息1~8合并
                if (column.IsVisible && column.ColumnName.Contains("$") && count != 0)
                    column.AutoMerge = true;
                else if (column.IsVisible && column.ColumnName.Contains("assist") && count != 0)
                {
                    column.AutoMerge = true;
                }
                else
                    column.AutoMerge = false;
            }

            //记录不为空时，再自动调整记录行高度
            Grid.DefaultRowCount = count == 0 ? 0 : count;
        }

        /// <summary>
        /// Runs after each bind and keeps visible only the distribution columns whose measure was
        /// selected. Without a stored query it returns at once.
        /// </summary>
        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            if (_queryParams == null) return;
            string dlistfield = _queryParams.GetValue<string>("dlistfield", "").ToLower();
            string ddistdetailfield = _queryParams.GetValue<string>("ddistdetailfield", "").ToLower();

            string[] dlistfields = dlistfield.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // The default selection gives ",qty,total,". With no ddistdetailfield the text becomes
            // ",,", and no distribution column stays visible.
            ddistdetailfield = "," + ddistdetailfield + ",";

            (sender as DrpGrid).ClearVisibleDisColumns();

            foreach (Galbenia.Windows.Controls.Column column in Grid.Columns)
            {
                if (column.DataField == null)
                    continue;

                // The code below indexes part [3] of the field split on '_'. Any field
                // IsDistributingField accepts must therefore have at least four parts, or the
                // indexer throws.
                if (IsDistributingField(column.DataField))
                {
                    // The fourth '_' part names the measure; a field whose part [3] is "total"
                    // stays visible when ",qty,total," was selected. The part is searched without
                    // surrounding commas, so a part that is a substring of a listed name also
                    // matches.
                    column.IsVisible = ddistdetailfield.IndexOf(column.DataField.Split('_')[3]) >= 0;
                    if (column.IsVisible)
                        (sender as DrpGrid).AddVisibleColumns(column.DataField, true);

                }

            }
           
        }
        protected override string DataProcName
        {
            // The data procedure name handed to the base report template.
            get { return "GetRetailTimeAnalyse"; }
        }

        /// <summary>
        /// The column set has seven base-information columns (branch, three product-category
        /// levels, product, colour, size) and eight hidden text columns assist1 to assist8. It also
        /// has a parent distribution column holding qty and total. Which of these show is decided
        /// later in SetRptGridBeforeRefresh.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<DalreMex.Base.TorvoDexColumnBase> columns = new List<DalreMex.Base.TorvoDexColumnBase>()  
			{   
                //商品信息,基本信息分别从基础数据中读取	 
				new DalreMex.Base.TorvoDexColumnBase()   
				{
					TypeName = "bctype", 
                    DataField = "branchid",
					DisplayFields = "bcusercode,bcfullname", 
					ColumnName = "bctype",
					IsVisible = true, 
					ColumnType = typeof(XWBaseInfoColumn).ToString() 
				},  
				new DalreMex.Base.TorvoDexColumnBase()   
				{   
					TypeName = "ptype",  
                    DataField = "ptypeid1",
					DisplayCaptions = "商品类别1编号,商品类别1名称", 
					DisplayFields = "pusercode,pfullname", 
					ColumnName = "ptypeid1", 
					IsVisible = true, 
					ColumnType = typeof(XWBaseInfoColumn).ToString() 
				}, 

                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					TypeName = "ptype",  
                    DataField = "ptypeid2",
					DisplayCaptions = "商品类别2编号,商品类别2名称", 
					DisplayFields = "pusercode,pfullname", 
					ColumnName = "ptypeid2", 
					IsVisible = true, 
					ColumnType = typeof(XWBaseInfoColumn).ToString() 
				}, 

                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					TypeName = "ptype",  
                    DataField = "ptypeid3",
					DisplayCaptions = "商品类别3编号,商品类别3名称", 
					DisplayFields = "pusercode,pfullname", 
					ColumnName = "ptypeid3", 
					IsVisible = true, 
					ColumnType = typeof(XWBaseInfoColumn).ToString() 
				}, 

                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					TypeName = "ptype", 
                    DataField = "ptypeid", 
					DisplayFields = "pusercode,pfullname", 
					ColumnName = "ptype", 
					IsVisible = true, 
					ColumnType = typeof(XWBaseInfoColumn).ToString() 
				},  
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					TypeName = "pctype", 
                    DataField = "colorid", 
					DisplayFields = "pcusercode,pcfullname", 
					ColumnName = "colorid", 
					IsVisible = true, 
					ColumnType = typeof(XWBaseInfoColumn).ToString() 
				},  
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					TypeName = "pstype", 
                    DataField = "sizeid", 
					DisplayFields = "psusercode,psfullname", 
					ColumnName = "sizeid", 
					IsVisible = true, 
					ColumnType = typeof(XWBaseInfoColumn).ToString() 
				}, 

                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					DataField = "assist1", 
					ColumnName = "assist1", 
					IsVisible = false, 
					ColumnType = typeof(TextColumn).ToString() 
				},
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					DataField = "assist2", 
					ColumnName = "assist2", 
					IsVisible = false, 
					ColumnType = typeof(TextColumn).ToString() 
				},
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					DataField = "assist3", 
					ColumnName = "assist3", 
					IsVisible = false, 
					ColumnType = typeof(TextColumn).ToString() 
				},
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					DataField = "assist4", 
					ColumnName = "assist4", 
					IsVisible = false, 
					ColumnType = typeof(TextColumn).ToString() 
				},
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					DataField = "assist5", 
					ColumnName = "assist5", 
					IsVisible = false, 
					ColumnType = typeof(TextColumn).ToString() 
				},
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					DataField = "assist6", 
					ColumnName = "assist6", 
					IsVisible = false, 
					ColumnType = typeof(TextColumn).ToString() 
				},
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					DataField = "assist7", 
					ColumnName = "assist7", 
					IsVisible = false, 
					ColumnType = typeof(TextColumn).ToString() 
				},
                new DalreMex.Base.TorvoDexColumnBase()   
				{   
					DataField = "assist8", 
					ColumnName = "assist8", 
					IsVisible = false, 
					ColumnType = typeof(TextColumn).ToString() 
				},

                new DalreMex.Base.TorvoDexColumnBase()   
				{ 
					Caption = "",
					ColumnName = "distributecolumn", 
					IsVisible = true, 
					ColumnType = typeof (Column).ToString(),
					Children = new List<DalreMex.Base.TorvoDexColumnBase>()
						{
							new DalreMex.Base.TorvoDexColumnBase()   
							{ 
								// qty and total are the measure keys used throughout: the
								// ddistdetailfield defaults, the Y selector captions, and the
								// ",qty,total," suffix added before each refresh.
								Caption = "销售数量",
                                TypeName = "qty",
								DataField = "qty",
								RoundMode = DataDigits.Digits_QtyRound,
								IsVisible = true, 
								ColumnType = typeof(XWNumberColumn).ToString() 
							},  
							new DalreMex.Base.TorvoDexColumnBase()   
							{ 
								Caption = "销售金额",
                                TypeName = "total",
								DataField = "total",
								RoundMode = DataDigits.Digits_TotalRound,
								IsVisible = true, 
								ColumnType = typeof(XWNumberColumn).ToString() 
							}
						}
				},
			};
            // The definitions are appended to the grid first; AddPtypeAssists then runs on the
            // grid that already holds them.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);

            AddPtypeAssists(grid);
        }

        /// <summary>
        /// Builds the chart X-axis choices from the configured columns. Only branchid and ptypeid
        /// produce items, each paired with the field shown as its label. For example,
        /// "branchid,ptypeid1,colorid" yields only the branch item, because ptypeid1 is not
        /// ptypeid.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            IHashObject param = new HashObject();
            HashObjectList hol = new HashObjectList();
            // Removing "ptypecategory" leaves an empty slot between commas, and RemoveEmptyEntries
            // drops it.
            string cols = queryParams.GetValue("dlistfield", "").Replace("ptypecategory", "");
            string[] colArr = cols.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string cellValue in colArr)
            {
                if (cellValue.ToLower().Equals("branchid"))
                {
                    hol.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "机构", "branchid", "bcfullname" }));
                }
                else if (cellValue.ToLower().Equals("ptypeid"))
                {
                    hol.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
                }
            }

            selector.DataSource = hol;
            // The first item is selected; with no items the index is -1.
            selector.SelectedIndex = hol.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Adds one unchecked row per selected measure, with its caption taken from keyTextDict.
        /// For example, "qty,total" gives two rows.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            IHashObject keyTextDict = new HashObject();
            keyTextDict.Add(new string[] { "qty", "total" }, new object[] { "数量" ,"金额"});

            HashObjectList hol = new HashObjectList();
            string dcols = queryParams.GetValue("ddistdetailfield", "");
            string[] dcolArr = dcols.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string cellValue in dcolArr)
            {
                hol.Add(new HashObject(new string[] { "text", "key", "Checked" },
                    new object[] { keyTextDict.GetValue<string>(cellValue), cellValue, false }));
            }

            grid.DataSource = hol;
            grid.DefaultRowCount = hol.Count > 0 ? hol.Count : 0;
        }

        /// <summary>
        /// Adds the start and end check-time values from timeRange to the base's initial query
        /// values.
        /// </summary>
        protected override IList CreateInitQueryValues(Carpa.Collections.HashObject PrevQueryParams, Carpa.Collections.HashObject timeRange)
        {
            IList initQueryValues = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            // The flag stays true, so both || tests short-circuit. PrevQueryParams is therefore
            // not read, and both entries are added whenever timeRange is non-null. With a null
            // timeRange nothing is added.
            bool isBeginTimeNullOrEmpty = true;
            if (timeRange != null)
            {
                HashObject valueItem = null;

                if (isBeginTimeNullOrEmpty || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    valueItem = new HashObject();
                    valueItem["fieldvalue"] = timeRange["BeginDate"];
                    valueItem["fieldname"] = "checktime_s";
                    initQueryValues.Add(valueItem);
                }

                if (isBeginTimeNullOrEmpty || !PrevQueryParams.ContainsKey("billdate_e"))
                {
                    valueItem = new HashObject();
                    valueItem["fieldvalue"] = timeRange["EndDate"];
                    valueItem["fieldname"] = "checktime_e";
                    initQueryValues.Add(valueItem);
                }
            }
            return initQueryValues;
        }

        /// <summary>
        /// Before each refresh, shows the columns named in dlistfield plus the qty and total
        /// measures and hides the rest. The DrpGrid visible list is cleared first because
        /// ColumnHide does not remove base-information columns from it. The query is stored at the
        /// end for Grid_AfterDataBind.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as CarpaClient.Controls.DrpGrid).ClearVisibleColumns();

            string retailAssistStr = "qty,total";  
            retailAssistStr = queryParams.GetValue<string>("dlistfield", "") + "," + retailAssistStr;

            // For example, dlistfield "branchid,ptypecategory" gives
            // ",branchid,ptypecategory,qty,total,", so each name can be matched whole.
            retailAssistStr = "," + retailAssistStr + ",";

            foreach (Galbenia.Windows.Controls.Column column in grid.Columns)
            {
                // Zero measure values are displayed as blank.
                if (column is XWNumberColumn)
                    (column as XWNumberColumn).DisplayEmptyForZero = true;

                //针对不是分布列和子列的列
                if (column.Parent == null)
                {
                    //显示所选配置列，其余隐藏
                    if (column.DataField != null && retailAssistStr.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1)
                    {
                        ColumnDisplay(grid, column);
                    }
                    else
                    {
                        ColumnHide(grid, column);
                    }
                }
                else
                {
                    // Child columns under the distribution parent are matched on the last '_' part
                    // of DataField, such as "qty" for a field ending in "_qty". Children with an
                    // empty DataField keep their current state.
                    if (!string.IsNullOrEmpty(column.DataField))
                    {
                        string[] colField = column.DataField.Split("_".ToCharArray());
                        if (retailAssistStr.IndexOf("," + colField[colField.Length - 1] + ",") >= 0)
                        {
                            ColumnDisplay(grid, column);
                        }
                        else
                        {
                            ColumnHide(grid, column);
                        }
                    }
                }

                // This is a plain substring search on the list. When category levels are
                // requested, the columns ptypeid1 to ptypeid3 (length 8) are shown up to the
                // number of levels selected, overriding the hide step above. ptypeid itself
                // (length 7) is not affected.
                if (retailAssistStr.IndexOf("ptypecategory") != -1)
                {
                    string[] ptypeCatArr = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        // The count of selected entries, not their values, sets the limit, with a
                        // minimum of one. "1,2" shows ptypeid1 and ptypeid2; "3" alone shows only
                        // ptypeid1; no selection shows ptypeid1.
                        int ptypeCatLen = ptypeCatArr.Length == 0 ? 1 : ptypeCatArr.Length;
                        // Substring(7,1) is the level digit after "ptypeid".
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= ptypeCatLen)
                            ColumnDisplay(grid, column);
                    }
                }

            }
            // Kept for Grid_AfterDataBind, which needs the selected measures after binding.
            _queryParams = queryParams;
        }

        /// <summary>
        /// Top-level base-information columns are shown through the register and the DrpGrid
        /// visible list. Other top-level columns are shown through IsVisible and
        /// SetCommonColumnVisible, and child columns only through DesignVisible. The grid must be a
        /// DrpGrid, because the result of the cast is used directly.
        /// </summary>
        private void ColumnDisplay(XWGrid grid, Galbenia.Windows.Controls.Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as CarpaClient.Controls.DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    if (column is XWNumberColumn)
                        (column as XWNumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as CarpaClient.Controls.DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else
                column.DesignVisible = true;
        }

        /// <summary>
        /// Mirrors ColumnDisplay, except that base-information columns are only marked hidden in
        /// the register and not removed from the DrpGrid list. They stay out only because
        /// SetRptGridBeforeRefresh clears that list first.
        /// </summary>
        private void ColumnHide(XWGrid grid, Galbenia.Windows.Controls.Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                    ChangeRptGridColumnVisibleState(column.DataField,false);
                else
                {
                    column.IsVisible = false;
                    (grid as CarpaClient.Controls.DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
         
            }
            else
                column.DesignVisible = false;
        }

        /// <summary>
        /// Sets the default query values. Every key read here must exist in its dictionary, because
        /// the indexers throw otherwise.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            //开始时间
            TimeEdit timeEdit_s = queryControlDict["rangetime_s"] as TimeEdit;
            timeEdit_s.Value = "10:00";
            //结束时间
            TimeEdit timeEdit_e = queryControlDict["rangetime_e"] as TimeEdit; ;
            timeEdit_e.Value = "22:00";
            //销售价
            DropDownEdit salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            IList priceList = base.Service.GetPrice_RS();
            // Puts an option with an empty value ahead of the service's price list; that option is
            // the one selected below.
            priceList.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "单据单价", "" }));
            salepriceid.DropDownStyle = DropDownStyle.Standard;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.DataSource = priceList;
            salepriceid.Value = "";
            //配置列
            IHashObject ptypeCatDict = new HashObject(new string[] { "ptypecategory" }, new object[] { "" });
            DataGrid dlistfield = queryControlDict["dlistfield"] as DataGrid;
            IList datasource = dlistfield.SaveData();
            foreach (IHashObject item in datasource)
            {
                if (ptypeCatDict.ContainsKey(item.GetValue<string>("value", "")))
                {
                    item["checked"] = true;
                }
            }
            //是否包含停用
            CheckBox containsstop = queryControlDict["containsstop"] as CheckBox;
            containsstop.IsChecked = true;
            //分布统计列
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            ddistdetailfield.Value = new object[] { "qty", "total" };
            //时间间隔
            DropDownEdit timespace = queryControlDict["timespace"] as DropDownEdit;
            timespace.Value = "60";
            //商品类别层级
            CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            ptypecategory.Value = new object[] { "1" };
            // Enables six query items. containsstop and ptypecategory get values, but their enable
            // boxes are left as they are.
            queryCheckBoxDict["rangetime_s"].IsChecked = true;
            queryCheckBoxDict["rangetime_e"].IsChecked = true;
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
            queryCheckBoxDict["timespace"].IsChecked = true;
        }
             
     

        /// <summary>
        /// Checks the query input and returns true when no check reports an error.
        /// </summary>
        protected override bool ValidationQueryValue(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            if (queryControlDict.ContainsKey("billdate_s") && queryControlDict.ContainsKey("billdate_e"))
            {
                DateEdit billdate_s = queryControlDict["billdate_s"] as DateEdit;
                DateEdit billdate_e = queryControlDict["billdate_e"] as DateEdit;

                // The dates are compared only when both edits exist; equal dates pass.
                UIUtils.CheckError(Convert.ToDateTime(billdate_s.Value) > Convert.ToDateTime(billdate_e.Value),
                    String.Format("{0}不能大于{1}", billdate_s.Label, billdate_e.Label));
            }
            if (queryControlDict.ContainsKey("rangetime_s") && queryControlDict.ContainsKey("rangetime_e"))
            {
                TimeEdit rangetime_s = queryControlDict["rangetime_s"] as TimeEdit;
                TimeEdit rangetime_e = queryControlDict["rangetime_e"] as TimeEdit;
                // Both times are placed on today's date so that only time-of-day is compared. For
                // example, "10:00" becomes "<today> 10:00:00".
                string currentDate = DateTime.Now.ToString("yyyy-MM-dd");
                (queryControlDict["rangetime_s"] as TimeEdit).Text = rangetime_s.Value.ToString();
                (queryControlDict["rangetime_e"] as TimeEdit).Text = rangetime_e.Value.ToString();
                // Value is expected as hours and minutes, as in the defaults, and ":00" supplies
                // the seconds.
                DateTime rangetime__S = Convert.ToDateTime(currentDate + " " + rangetime_s.Value+":00");
                DateTime rangetime__E = Convert.ToDateTime(currentDate + " " + rangetime_e.Value+":00");
                // The end must be strictly later than the start; equal times fail.
                UIUtils.CheckError(rangetime__S >= rangetime__E,
                     String.Format("{0}必须大于{1}", rangetime_e.Label, rangetime_s.Label));
            }
           // Collects the values of checked rows. Each row must hold a bool under "checked", or
           // the cast throws.
           IList teyError = (queryControlDict["dlistfield"] as DataGrid).DataSource;
            string divColumn1 = "";
            string divColumn = "";
            foreach (HashObject i in teyError)
            {
                if ((bool)i["checked"])
                {
                    divColumn1 = divColumn1 + i["text"].ToString() + ",";
                    divColumn = divColumn + i["value"].ToString().ToLower() + ",";
                }
            }

            // Removes the eight assist values and then all commas. The result is non-empty only if
            // some other column was checked. For example, "assist1,assist3," becomes "" and fails,
            // while "branchid,assist2," becomes "branchid" and passes.
            divColumn = divColumn.Replace("assist1", "");
            divColumn = divColumn.Replace("assist2", "");
            divColumn = divColumn.Replace("assist3", "");
            divColumn = divColumn.Replace("assist4", "");
            divColumn = divColumn.Replace("assist5", "");
            divColumn = divColumn.Replace("assist6", "");
            divColumn = divColumn.Replace("assist7", "");
            divColumn = divColumn.Replace("assist8", "");
            divColumn = divColumn.Replace(",", "");


            UIUtils.CheckError(divColumn == "", "【表格配置】选项卡中的【配置列】至少包含[机构]、[商品类别]、[商品]、[颜色]、[尺码]中任意一项!");
            return true;
        }


        /// <summary>
        /// The query from the last refresh. It stays null until SetRptGridBeforeRefresh runs, which
        /// keeps Grid_AfterDataBind idle.
        /// </summary>
        public HashObject _queryParams = null;
    }
}
