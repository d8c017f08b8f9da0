/*
 * Drives a goods sales statistics report: it builds the grid's column set, seeds default query
 * conditions, and decides which columns are visible before each refresh. Initialize fills the
 * column-visibility register and hooks the grid's Loaded and BeforeDataBind events. The
 * query-condition handler stores the branch, warehouse and branch-type controls in fields, and
 * Branchtype_Change later uses them to rebuild the branch selector's SQL filter. At refresh,
 * visibility comes from the comma-separated "dlistfield" (dimension) and "ddistdetailfield"
 * (measure) query values. The same values feed the chart's X (dimension) and Y (measure)
 * selectors.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using DalreMex.SysUtils;
using DalreMex.Base;
using CarpaClient;
using Galbenia.Windows;
using System.Collections;
using CarpaClient.Controls;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;


using CarpaClient.SysUtils;
namespace CarpaClient.Report
{
    /// <summary>
    /// 商品促销销售统计报表
    /// </summary>
    public class GoodsCZSaleAction : CarpaClient.SysUtils.ReportTemplateAction
    {
        /// <summary>
        /// Assigned in QueryItemExtHandler and read by Branchtype_Change; that handler is only
        /// attached there, so the fields are set before it can fire.
        /// </summary>
        private XWSelectorEdit branchid, ktypeid;
        private RadioButtonList branchtype;

        /// <summary>
        /// Registers the dynamic columns as initially hidden, then runs the base initialization and
        /// attaches the grid handlers; Grid must be a DataGrid, or the cast yields null and the
        /// subscription throws.
        /// </summary>
        public override void Initialize()
        {
            //设置需要动态控制列可见性的列和列初始化可见性
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            // ptypeid1 is not registered here, while ptypeid2 and ptypeid3 are; Grid_Loaded is
            // what makes ptypeid1 visible on load.
            RptGridColInitVisibleStateRegister.Add("branchid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("etypeid", false);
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
            base.Initialize();
            (Grid as DataGrid).BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
        }

        /// <summary>
        /// 根据不同的报表配置不同的grid表头
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Base-info columns pair one DataField with two comma-separated captions and display
            // fields (code, name); the assist columns have one display field and no caption; the
            // last seven are plain text or number columns keyed by the measure names used in the
            // query defaults and chart selectors.
            List<TorvoDexColumnBase> colBase = new List<TorvoDexColumnBase>(){ 
                new TorvoDexColumnBase() { TypeName = "bctype", DataField = "branchid", DisplayCaptions = "机构编号,机构名称", DisplayFields = "bcusercode,bcfullname", ColumnName = "bctype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid1", DisplayCaptions = "商品类别1编号,商品类别1名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid1", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid2", DisplayCaptions = "商品类别2编号,商品类别2名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid2", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid3", DisplayCaptions = "商品类别3编号,商品类别3名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid3", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid", DisplayCaptions = "商品编号,商品名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "pctype", DataField = "colorid", DisplayCaptions = "颜色编号,颜色名称", DisplayFields = "pcusercode,pcfullname", ColumnName = "colorid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "pstype", DataField = "sizeid", DisplayCaptions = "尺码编号,尺码名称", DisplayFields = "psusercode,psfullname", ColumnName = "sizeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist1", DisplayFields = "assist1", ColumnName = "assist1", IsVisible= true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist2", DisplayFields = "assist2", ColumnName= "assist2", IsVisible= true, ColumnType= typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist3", DisplayFields = "assist3", ColumnName= "assist3", IsVisible= true, ColumnType= typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist4", DisplayFields = "assist4", ColumnName= "assist4", IsVisible= true, ColumnType= typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist5", DisplayFields = "assist5", ColumnName = "assist5", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist6", DisplayFields = "assist6", ColumnName = "assist6", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist7", DisplayFields = "assist7", ColumnName = "assist7", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist8", DisplayFields = "assist8", ColumnName = "assist8", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { Caption = "上市日期", DataField = "issuedate", DecimalScale = AppUtils.PUBLIC_MEN, RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible=true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase() { Caption = "过季日期", DataField = "stopdate", DecimalScale = AppUtils.PUBLIC_MEN, RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible=true, ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase() { Caption = "上期库存", DataField = "preqty", DecimalScale = AppUtils.Pub_Qty, RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible=true, ColumnType = typeof(NumberColumn).ToString() },
                new TorvoDexColumnBase() { Caption = "本期入库数", DataField = "inqty", DecimalScale = AppUtils.Pub_Qty, RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible=true, ColumnType = typeof(NumberColumn).ToString() },
                new TorvoDexColumnBase() { Caption = "销售数量", DataField = "saleqty", DecimalScale = AppUtils.Pub_Qty, RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible=true, ColumnType = typeof(NumberColumn).ToString() },
                new TorvoDexColumnBase() { Caption = "销售比例", DataField = "salepercent", DecimalScale = AppUtils.Pub_Qty, RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible=true, ColumnType = typeof(NumberColumn).ToString() },
                new TorvoDexColumnBase() { Caption = "本期库存", DataField = "qty", DecimalScale = AppUtils.Pub_Qty, RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible=true, ColumnType = typeof(NumberColumn).ToString() }
            };

            // The full definition list and the target grid are passed together; which of these
            // columns end up in the grid is decided inside AppendColumnByUser.
            FzDrpGridUtils.AppendColumnByUser(grid, colBase);
        }

        /// <summary>
        /// 扩展的查询条件控件的事件
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            //机构类别
            branchtype = queryControlDict["branchtype"] as RadioButtonList;
            // Branch type "0" is the default, which matches the '00001%' prefix filter built just
            // below; Branchtype_Change uses the same mapping.
            branchtype.Value = (new string[] { "0" });
            (queryCheckBoxDict["branchtype"]).IsChecked = true;
            branchtype.Change += new EventHandler(Branchtype_Change);
            //机构
            branchid = queryControlDict["branchid"] as XWSelectorEdit;
            ktypeid = queryControlDict["ktypeid"] as XWSelectorEdit;
            // The filter starts with "and " and is passed to the selector as "sqlforwhere", so it
            // is meant to be appended to an existing WHERE condition.
            string filter;
            filter = "and ";
            filter += "BCTypeid LIKE '00001%'";
            // Overwrites the entry when it exists and adds it otherwise; Branchtype_Change repeats
            // this update-or-add step.
            if (branchid.SelectorPageParams.ContainsKey("sqlforwhere"))
                branchid.SelectorPageParams["sqlforwhere"] = filter;
            else branchid.SelectorPageParams.Add("sqlforwhere", filter);
            // The percentage option defaults to "0" and its condition is switched on.
            RadioButtonList percentnum = queryControlDict["percentnum"] as RadioButtonList;
            percentnum.Value = (new string[] { "0" });
            (queryCheckBoxDict["percentnum"]).IsChecked = true;
            //营业状态
            CheckBoxList bustype = queryControlDict["businesstype"] as CheckBoxList;
            // All three business states, 0, 1 and 2, are selected by default.
            bustype.Value = (new string[] { "0", "1", "2" });
            (queryCheckBoxDict["businesstype"]).IsChecked = true;
            //上市起止日期
            DateEdit sdate_s = queryControlDict["goodsdate_s"] as DateEdit;
            // Both launch-date bounds come from the server context's initial time range; if
            // "InitTimeRange" is absent or not a HashObject, the cast gives null and the indexer
            // throws.
            sdate_s.Value = (ServerContext["InitTimeRange"] as HashObject)["BeginDate"];
            DateEdit sdate_e = queryControlDict["goodsdate_e"] as DateEdit;
            sdate_e.Value = (ServerContext["InitTimeRange"] as HashObject)["EndDate"];
            //显示字段列表默认勾选商品类别
            DataGrid dlistfield = queryControlDict["dlistfield"] as DataGrid;
            // Walks the rows of the display-field list and ticks the row whose value is
            // ptypecategory, so product category is a default dimension.
            IList list = dlistfield.SaveData();
            foreach (IHashObject ho in list)
            {
                // Wrapping the value in brackets forces an exact match: "ptypecategory" gives
                // "[ptypecategory]" and is found, while "ptype" gives "[ptype]" and is not.
                if ("[ptypecategory]".IndexOf("[" + ho.GetValue<string>("value") + "]") != -1)
                    ho["checked"] = true;
            }
            (queryCheckBoxDict["dlistfield"]).IsChecked = true;
            CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            // One category level, "1", is preselected; at refresh the number of selected levels
            // decides how many ptypeidN columns are shown.
            ptypecategory.Value = (new string[] { "1" });
            (queryCheckBoxDict["ptypecategory"]).IsChecked = true;
            CheckBoxList haveprice = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // The default measure list covers all seven non-dimension columns defined in
            // InitRptGridColumns.
            haveprice.Value = (new string[] { "issuedate", "stopdate", "preqty", "inqty", "saleqty", "salepercent", "qty" });
            (queryCheckBoxDict["ddistdetailfield"]).IsChecked = true;
        }

        /// <summary>
        /// Rebuilds column visibility from the query parameters before each refresh: it first
        /// clears the grid's visible list, then shows or hides every column against the requested
        /// fields.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            //将原动态列全都设为隐藏
            (grid as DrpGrid).ClearVisibleColumns();
            // Dimensions come first, then measures. For example, dlistfield "ptypeid,branchid" and
            // ddistdetailfield "saleqty,qty" give ",ptypeid,branchid,saleqty,qty,".
            string showfield = GetShowFieldsB(queryParams);
            showfield = queryParams.GetValue<string>("dlistfield", "") + ',' + showfield;
            // The leading and trailing commas let every field be matched as ",name,", so "saleqty"
            // cannot match inside "salepercent".
            showfield = ',' + showfield + ',';
            foreach (Column item in grid.Columns)
            {
                if (item is NumberColumn)   //解决当数据为零的时候,显示时显示为空
                    (item as NumberColumn).DisplayEmptyForZero = true;
                // DataField is lowercased and trimmed before the lookup; a column with no
                // DataField is always hidden by this branch.
                if (item.DataField != null && showfield.IndexOf(',' + item.DataField.ToLower().Trim() + ',') != -1)
                {
                    ColumnDisplay(grid, item);
                }
                else
                {
                    // Hiding here only updates visibility state; base-info columns were already
                    // removed from the visible list by ClearVisibleColumns above.
                    ColumnHide(grid, item);
                }
                // This condition does not depend on the current column, so it holds for every
                // column once ptypecategory is among the requested dimensions.
                if (showfield.IndexOf("ptypecategory") != -1)
                {
                    // The selected category levels, split on commas with empty entries dropped.
                    string[] tagValue = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Length 8 with "ptypeid" selects only the numbered columns ptypeid1 to
                    // ptypeid3; the plain ptypeid column has length 7 and is excluded.
                    if (item.DataField != null && item.DataField.IndexOf("ptypeid") != -1 && item.DataField.Length == 8)
                    {
                        // With no level selected, one level is still assumed, so ptypeid1 stays
                        // visible.
                        int count = (tagValue.Length == 0 ? 1 : tagValue.Length);
                        // The digit at index 7 is the level number. For example, ptypecategory
                        // "1,2" gives count 2, so ptypeid1 and ptypeid2 are displayed. This step
                        // only shows columns, so ptypeid3 keeps whatever the loop set for it
                        // above.
                        if (Convert.ToInt32(item.DataField.Substring(7, 1)) <= count)
                        {
                            ColumnDisplay(grid, item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the chart X-axis choices from the requested dimensions, keeping their dlistfield
        /// order; only ptypeid and branchid qualify, and any other field is skipped.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            IHashObject allMeasures = new HashObject();
            allMeasures.Add(new string[] { "ptypeid", "branchid" }, new object[] { "商品", "机构" });
            string[] fields = queruData.GetValue<string>("dlistfield", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList colls = new HashObjectList();
            foreach (string f in fields)
            {
                if (allMeasures.ContainsKey(f))
                {
                    // showfield is the first letter of the key plus "fullname": "ptypeid" gives
                    // "pfullname"; "branchid" gives "bcfullname" to match the branch data.
                    colls.Add(new HashObject(new string[] { "text", "key","showfield" }, new object[] { allMeasures.GetValue<string>(f), f, f == "branchid" ? "bcfullname" : string.Format("{0}fullname", f.Substring(0, 1)) }));
                }
            }
            // The first qualifying dimension becomes the initial X-axis selection.
            selector.DataSource = colls;
            selector.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the chart Y-axis choices from the requested measures (ddistdetailfield), in query
        /// order, each starting unchecked; measures without a caption in the table are skipped.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            IHashObject allMeasures = new HashObject();
            allMeasures.Add(new string[] { "issuedate", "stopdate", "dhtotal", "preqty", "inqty", "saleqty", "salepercent", "qty" }, new object[] { "上市日期", "过季日期", "订货金额", "上期库存", "本期入库数", "销售数量", "销售比例", "本期库存" });
            string showfieldsb = this.GetShowFieldsB(queruData);
            string[] fieldsB = showfieldsb.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList colls = new HashObjectList();
            foreach (string f in fieldsB)
            {
                if (allMeasures.ContainsKey(f))
                {
                    colls.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { allMeasures.GetValue<string>(f.ToString()), f, false }));
                }
            }
            grid.DataSource = colls;
            // This evaluates to colls.Count in every case, so the grid gets exactly one row per
            // measure.
            grid.DefaultRowCount = (colls.Count > 0 ? colls.Count : 0);
        }
        /// <summary>
        /// On first load the visible list is reset so that, among base-info columns, only ptypeid1
        /// is shown.
        /// </summary>
        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            string str = ",ptypeid1,";
            DrpGrid selector = sender as DrpGrid;
            selector.ClearVisibleColumns();
            foreach (Column item in selector.Columns)
            {
                if (item is XWBaseInfoColumn && str.IndexOf(string.Format(",{0},", item.DataField.ToLower())) != -1) selector.AddVisibleColumn(item.DataField);
            }
        }

        /// <summary>
        /// 后置数据设置是否合并单元格
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Runs before each bind: only visible columns whose ColumnName contains "$" get cell
            // merging, and only when there is at least one row; all others are set not to merge.
            int rowCount = (Grid as DataGrid).DataSource.Count;
            foreach (Column item in (Grid as DataGrid).Columns)
            {
                if (item.IsVisible && item.ColumnName.Contains("$") && rowCount!=0) item.AutoMerge = true;
                else item.AutoMerge = false;
            }
            (Grid as DataGrid).DefaultRowCount = (rowCount == 0 ? 0 : rowCount);
        }        

        #region 自定义函数


        /// <summary>
        /// Points the branch selector at the branch-code prefix that matches the chosen type: "0"
        /// gives '00001%', and any other value gives '00004%'.
        /// </summary>
        private void Branchtype_Change(object sender, EventArgs e)
        {
            string filter;
            filter = "and ";
           
            if (branchtype.Value.ToString().Equals("0"))
                filter += "BCTypeid LIKE '00001%'";
            else
                filter += "BCTypeid LIKE '00004%'";
            if (branchid.SelectorPageParams.ContainsKey("sqlforwhere"))
                branchid.SelectorPageParams["sqlforwhere"] = filter;
            else branchid.SelectorPageParams.Add("sqlforwhere", filter);

            // Clears the current branch, and the warehouse with it, when its code prefix no longer
            // fits the new type. For example, a branch "00001…" is cleared when the type changes
            // to "1", and a branch "00004…" is cleared when it changes to "0".
            if (branchid.Value.ToString().StartsWith("00001") && branchtype.Value.ToString().Equals("1"))
            {
                branchid.Value = "";
                ktypeid.Value = "";
            }
            else if (branchid.Value.ToString().StartsWith("00004") && branchtype.Value.ToString().Equals("0"))
            {
                branchid.Value = "";
                ktypeid.Value = "";
            }   
        }
        /// <summary>
        /// Shows a column in the way its kind needs. Top-level base-info columns update the
        /// visibility register and are added to the grid's visible list. Other top-level columns
        /// get IsVisible plus the grid's common-column flag. Columns that have a parent only get
        /// DesignVisible.
        /// </summary>
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    //如果是基础资料项的列则修改对应InitVisibleState值
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    //非基础资料项视为普通列处理
                    if (column is NumberColumn)   //解决当数据为零的时候,显示时显示为空
                        (column as NumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else column.DesignVisible = true;
        }

        /// <summary>
        /// The counterpart of ColumnDisplay. A base-info column only gets its register entry set to
        /// false and is not removed from the visible list, so it relies on that list having been
        /// cleared first.
        /// </summary>
        private void ColumnHide(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                    //如果是基础资料项的列则修改对应InitVisibleState值
                    ChangeRptGridColumnVisibleState(column.DataField, false);
                else
                {
                    //非基础资料项视为普通列处理
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
            else column.DesignVisible = false;

        }

        /// <summary>
        /// Returns the requested measure fields as one comma-separated string, or empty when the
        /// parameter is missing; both the refresh and the Y-axis selector read it.
        /// </summary>
        protected string GetShowFieldsB(IHashObject queryParams)
        {
            string allDistFalg = queryParams.GetValue<string>("ddistdetailfield", "");
            return allDistFalg;
        }

        #endregion

    }
}
