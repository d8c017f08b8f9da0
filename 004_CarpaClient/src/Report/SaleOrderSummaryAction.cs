/*
 * Configures a sales-order summary report grid and its query panel. Initialize registers sixteen
 * base-info fields as initially hidden and hooks two grid events. Grid_Loaded then narrows the
 * base-info columns to the first product-category level, and SetRptGridBeforeRefresh recomputes
 * every column's visibility from the grouping and detail query values. Grid_BeforeDataBind sets
 * merging and row count from the bound rows. QueryItemExtHandler fills the query defaults that
 * those later steps read. The chart selector methods turn the same query values into X and Y
 * options. The grid's visible-column list and the visible-state register are shared between these
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Collections;
using CarpaClient.SysUtils;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using DalreMex.Base;
using DalreMex.SysUtils;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report action with column definitions, default query values and chart options for the order,
    /// shipped, terminated and unshipped figures.
    /// </summary>
    public class SaleOrderSummaryAction : ReportTemplateAction
    {
        /// <summary>
        /// The registrations run before base.Initialize() and the event hooks after it, so both
        /// sets of entries exist before that call and Grid is used only once it returns.
        /// </summary>
        public override void Initialize()
        {
            // The register gets sixteen base-info fields as hidden at start: btypeid, branchid,
            // etypeid, ptypeid, ptypeid2, ptypeid3, assist1 to assist8, colorid and sizeid.
            // ptypeid1 is absent, which matches the single default column kept by Grid_Loaded.
            RptGridColInitVisibleStateRegister.Add("btypeid", false);
            RptGridColInitVisibleStateRegister.Add("branchid", false);
            RptGridColInitVisibleStateRegister.Add("etypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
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
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.Loaded += new System.Windows.RoutedEventHandler(Grid_Loaded);
        }

        /// <summary>
        /// 默认显示货品一级类别列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Wrapping each key in commas makes IndexOf match whole field names only. The field
            // "ptypeid" becomes ",ptypeid," and is not found in ",ptypeid1,". To show more default
            // columns, add them to this comma-separated list.
            string validKeys = ",ptypeid1,";
            // The handler requires the sender to be a DrpGrid; any other sender leaves grid null.
            CarpaClient.Controls.DrpGrid grid = sender as CarpaClient.Controls.DrpGrid;
            // Only the visible-column list is reset here. The loop re-adds matching
            // XWBaseInfoColumn entries and leaves other column kinds untouched.
            grid.ClearVisibleColumns();
            foreach (Column column in grid.Columns)
            {
                if (column is XWBaseInfoColumn && validKeys.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(column.DataField);
            }
        }

        /// <summary>
        /// 数据绑定之前执行的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // The current DataSource must implement ICollection; its Count drives both merging and
            // the default row count.
            int rowCount = ((ICollection)Grid.DataSource).Count;
            foreach (Column column in Grid.Columns)
            { //记录条数大于0，启用自动合并功能
                // A column merges cells only when three conditions hold: it is visible, its
                // ColumnName contains '$', and at least one row is bound. With zero rows, every
                // column has AutoMerge cleared.
                if (column.IsVisible && column.ColumnName.Contains("$") && rowCount != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            // Ends up equal to the bound row count, so an empty result gives a default row count
            // of 0.
            Grid.DefaultRowCount = rowCount == 0 ? 0 : rowCount;
        }

        /// <summary>
        /// Builds the column definitions in display order. There are seventeen base-info columns,
        /// then four caption groups: order with thirteen children, and shipped, terminated and
        /// unshipped with three each. Two rate columns come last. Every numeric column uses
        /// AppUtils.Pub_Qty for its scale and the quantity rounding mode.
        /// </summary>
        protected override void InitRptGridColumns(Galbenia.Windows.Controls.XWGrid grid)
        {
            // DataField values here must match the names used elsewhere in this class: the
            // register keys, the ddistdetailfield default list and the chart Y keys. ptypeid1 to
            // ptypeid3 must keep their eight-character form ending in the level digit for the
            // level check in SetRptGridBeforeRefresh.
            IList columnConfigs = new List<TorvoDexColumnBase>()  {
                new TorvoDexColumnBase() { TypeName = "btype", DataField = "btypeid", DisplayCaptions = "客户编号,客户名称", DisplayFields = "busercode,bfullname", ColumnName = "btype", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "bctype", DataField = "branchid", DisplayCaptions = "机构编号,机构名称", DisplayFields = "bcusercode,bcfullname", ColumnName = "bctype", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "etype", DataField = "etypeid", DisplayCaptions = "经手人编号,经手人名称", DisplayFields = "eusercode,efullname", ColumnName = "etype", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid1", DisplayCaptions = "商品类别1编号,商品类别1名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid1", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid2", DisplayCaptions = "商品类别2编号,商品类别2名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid2", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid3", DisplayCaptions = "商品类别3编号,商品类别3名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid3", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 

                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid", DisplayFields = "pusercode,pfullname", ColumnName = "ptype", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase() { TypeName = "pctype",DataField="colorid", DisplayFields = "pcusercode,pcfullname", ColumnName = "colorid", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString()}, 
                new TorvoDexColumnBase() { TypeName = "pstype", DataField="sizeid", DisplayFields = "psusercode,psfullname", ColumnName = "sizeid", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString()}, 
                
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist1", DisplayFields = "assist1", ColumnName = "assist1", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist2", DisplayFields = "assist2", ColumnName = "assist2", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist3", DisplayFields = "assist3", ColumnName = "assist3", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist4", DisplayFields = "assist4", ColumnName = "assist4", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist5", DisplayFields = "assist5", ColumnName = "assist5", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist6", DisplayFields = "assist6", ColumnName = "assist6", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist7", DisplayFields = "assist7", ColumnName = "assist7", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist8", DisplayFields = "assist8", ColumnName = "assist8", IsVisible =true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 
                
                new TorvoDexColumnBase() { Caption="订货", ColumnName = "dh",IsVisible =true,ColumnType = typeof(Column).ToString(),Children= new List<TorvoDexColumnBase>(){
                    new TorvoDexColumnBase() { Caption = "数量", DataField = "dhsl",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "参考单价", DataField = "ckdhdj",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "参考金额", DataField = "dhckje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "报价", DataField = "dhbj",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "折扣", DataField = "dhzk",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "含税单价", DataField = "dhhsdj",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "含税金额", DataField = "dhhsje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "折扣额", DataField = "dhzke",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() },
                    new TorvoDexColumnBase() { Caption = "无税单价", DataField = "dhwsdj",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "无税金额", DataField = "dhwsje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "税率", DataField = "dhsl1",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "税额", DataField = "dhse",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "金额", DataField = "dhje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                }}, 

                new TorvoDexColumnBase() { Caption="发货", ColumnName = "fh", IsVisible =true,ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>(){
                    new TorvoDexColumnBase() { Caption = "数量", DataField = "fhsl",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "含税金额", DataField = "fhhsje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "参考金额", DataField = "fhckje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                }}, 

                new TorvoDexColumnBase() { Caption="终止", ColumnName = "zz", IsVisible =true,ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>(){
                    new TorvoDexColumnBase() { Caption = "数量", DataField = "zzsl",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "含税金额", DataField = "zzhsje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "参考金额", DataField = "zzckje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                }}, 

                new TorvoDexColumnBase() { Caption="未发货", ColumnName = "wfh", IsVisible =true,ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>(){
                    new TorvoDexColumnBase() { Caption = "数量", DataField = "wfhsl",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "含税金额", DataField = "wfhhsje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "参考金额", DataField = "wfhckje",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                }}, 

                new TorvoDexColumnBase() { Caption = "发货率%", DataField = "fhl",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
                new TorvoDexColumnBase() { Caption = "完成率%", DataField = "wcl",  DecimalScale = AppUtils.Pub_Qty,  RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible =true, ColumnType = typeof(NumberColumn).ToString() }, 
            };
            // Hands the whole definition list to FzDrpGridUtils.AppendColumnByUser together with
            // the grid.
            FzDrpGridUtils.AppendColumnByUser(grid, columnConfigs);

        }

        /// <summary>
        /// Visibility is rebuilt on every refresh. The base-info list is cleared first, then each
        /// column is shown or hidden by whether its field was requested. Category-level columns can
        /// then be switched back on.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(Galbenia.Windows.Controls.XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            (grid as CarpaClient.Controls.DrpGrid).ClearVisibleColumns();

            // For example, dlistfield "btypeid,ptypecategory" and ddistdetailfield "dhsl,fhsl"
            // give ",btypeid,ptypecategory,dhsl,fhsl,". The outer commas let the lookup below
            // match whole field names at either end.
            string queryKey = queryParams.GetValue<string>("ddistdetailfield", "");
            queryKey = queryParams.GetValue<string>("dlistfield", "") + ',' + queryKey;
            queryKey = ',' + queryKey + ',';
            foreach (Column column in grid.Columns)
            {
                // The DataField is lower-cased and trimmed before the comma-wrapped lookup. With
                // the key above, "dhsl" is displayed and "dhbj" is hidden. Columns without a
                // DataField always go to ColumnHide.
                if (column.DataField != null && queryKey.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1)
                {
                    ColumnDisplay(grid, column);
                }
                else
                {
                    ColumnHide(grid, column);
                }
                //按货品类别分析时，动态显示货品类别级次列
                if (queryKey.IndexOf("ptypecategory") != -1)
                {
                    // Only the number of entries sets the level, not their values. "1,2" gives
                    // level 2, "1,3" also gives level 2, and an empty value falls back to level 1.
                    string[] leveList = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Length 8 picks out ptypeid1 to ptypeid3 and skips the seven-character
                    // ptypeid.
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        int level = leveList.Length == 0 ? 1 : leveList.Length;
                        // Character 7 is the trailing level digit. At level 2, ptypeid1 and
                        // ptypeid2 are displayed even though the first check hid them, because
                        // this step runs after it; ptypeid3 stays hidden.
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= level)
                        {
                            ColumnDisplay(grid, column);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 显示列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="column"></param>
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            if (column is XWBaseInfoColumn)
            { // 同步基础资料列的显示状态，避免被初始化设置还原
                // For base-info columns, the DataField is both the register key and the entry
                // added to the grid's visible list.
                this.ChangeRptGridColumnVisibleState(column.DataField, true);
                (grid as CarpaClient.Controls.DrpGrid).AddVisibleColumn(column.DataField);
            }
            else
            {
                // Once shown, a numeric column displays zero values as blank cells.
                if (column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;
                column.IsVisible = true;
                (grid as CarpaClient.Controls.DrpGrid).SetCommonColumnVisible(column.DataField, true);
            }
        }
        /// <summary>
        /// 列隐藏
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="column"></param>
        private void ColumnHide(XWGrid grid, Column column)
        {
            // Base-info columns only update the register here. They need no removal from the
            // visible list because SetRptGridBeforeRefresh clears that list before its loop.
            if (column is XWBaseInfoColumn)
                this.ChangeRptGridColumnVisibleState(column.DataField, false);
            else
            {
                column.IsVisible = false;
                (grid as CarpaClient.Controls.DrpGrid).SetCommonColumnVisible(column.DataField, false);
            }
        }

        /// <summary>
        /// Fills the default query values and ticks each matching checkbox. Both dictionaries must
        /// contain sendtype, salepriceid, billstate, ptypecategory, dlistfield and
        /// ddistdetailfield. queryControlDict must also hold trandate_s and trandate_e. A missing
        /// key makes the Dictionary indexer throw KeyNotFoundException.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            //结算方式
            CheckBoxList controlSendType = queryControlDict["sendtype"] as CheckBoxList;
            // Each returned row must be an IHashObject with "text" and "value" entries.
            IList dataSourceSendType = Service.GetOpList(1);
            controlSendType.DataSource = dataSourceSendType;
            controlSendType.DataTextField = "text";
            controlSendType.DataValueField = "value";

            // Collecting every row's "value" selects all send-type options by default. An empty
            // list leaves nothing selected.
            object[] objSendType = new object[dataSourceSendType.Count];
            for (int i = 0; i < dataSourceSendType.Count; i++)
                objSendType[i] = ((IHashObject)dataSourceSendType[i]).GetValue<string>("value");
            controlSendType.Value = objSendType;
            queryCheckBoxDict["sendtype"].IsChecked = true;
            //价格类型
            DropDownEdit selectorPrice = queryControlDict["salepriceid"] as DropDownEdit;
            IList dataSourceWebPriceType = Service.GetPrice_RSB();
            selectorPrice.DataSource = dataSourceWebPriceType;
            selectorPrice.DataTextField = "text";
            selectorPrice.DataValueField = "value";
            // Defaults to the first price type, so the returned list must have at least one row.
            selectorPrice.Value = ((HashObject)dataSourceWebPriceType[0]).GetValue<string>("value");
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            //单据状态
            CheckBoxList controlOrderState = queryControlDict["billstate"] as CheckBoxList;
            // Each option value is a comma-joined set of state codes, and the default selection is
            // the first option, "1,2".
            IList dataSourceOrderState = new HashObjectList(new
            {
                text = "全部审核",
                value = "1,2"
            }, new
            {
                text = "未审核",
                value = "0,-2"
            }, new
            {
                text = "审核未通过",
                value = "-1"
            });
            controlOrderState.DataSource = dataSourceOrderState;
            controlOrderState.DataTextField = "text";
            controlOrderState.DataValueField = "value";
            controlOrderState.Value = new object[] { "1,2" };
            queryCheckBoxDict["billstate"].IsChecked = true;
            //货品类别分析
            CheckBoxList ctrlPTypeCodeOfAnalyse = queryControlDict["ptypecategory"] as CheckBoxList;
            // Level "1" by default. In SetRptGridBeforeRefresh this shows only ptypeid1 when
            // ptypecategory is grouped.
            ctrlPTypeCodeOfAnalyse.Value = new object[] { "1" };
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
            //分组维度
            DataGrid controlGroupDimen = queryControlDict["dlistfield"] as DataGrid;
            // Wrapping both sides in brackets requires an exact token match. A row value "ptype"
            // becomes "[ptype]", which is not found in "[ptypecategory]", so only the
            // ptypecategory row is ticked.
            IList dataSourceGroupDimen = controlGroupDimen.SaveData();
            foreach (HashObject item in dataSourceGroupDimen)
            {
                if ("[ptypecategory]".IndexOf("[" + item.GetValue<string>("value") + "]") != -1)
                    item["checked"] = true;
            }
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            //分析明细项
            CheckBoxList controlAnalyseItem = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // Lists all twenty-four detail fields defined in InitRptGridColumns: 13 order, 3
            // shipped, 3 terminated, 3 unshipped and the 2 rates. By default every numeric column
            // is therefore displayed on refresh.
            string[] value = "dhsl,dhbj,dhje,ckdhdj,dhckje,dhzk,dhwsdj,dhhsdj,dhwsje,dhsl1,dhse,dhhsje,dhzke,fhsl,fhhsje,fhckje,zzsl,zzhsje,zzckje,wfhsl,wfhhsje,wfhckje,fhl,wcl".Split(',');
            object[] objItem = new object[value.Length];
            for (int i = 0; i < value.Length; i++)
            {
                objItem[i] = value[i];
            }
            controlAnalyseItem.Value = objItem;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;

            DateEdit ctrlBeginDate = queryControlDict["trandate_s"] as DateEdit;
            // ServerContext must hold a HashObject under "InitTimeRange" with BeginDate and
            // EndDate entries.
            ctrlBeginDate.Value = ((HashObject)ServerContext["InitTimeRange"])["BeginDate"];

            DateEdit ctrlEndDate = queryControlDict["trandate_e"] as DateEdit;
            ctrlEndDate.Value = ((HashObject)ServerContext["InitTimeRange"])["EndDate"];

        }


        /// <summary>
        /// Only btypeid, branchid and etypeid can become X options, in the order they appear in
        /// dlistfield. Grouping only by ptypecategory leaves the list empty.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            IHashObject dataSource = new HashObject();
            // Each key maps to its display caption, matched to the keys by position.
            dataSource.Add(new string[] { "btypeid", "branchid", "etypeid" },
                  new object[] { "客户", "机构", "经手人" });
            //获取“分组维度”字段
            string colInfo = queruData.GetValue<string>("dlistfield", "");
            // Splitting "btypeid,,etypeid" drops the empty entry and yields two keys.
            string[] colArr = colInfo.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList dataList = new HashObjectList();
            foreach (string key in colArr)
            {
                if (dataSource.ContainsKey(key))
                {
                    // showfield must match the DisplayFields in InitRptGridColumns. branchid maps
                    // to "bcfullname", btypeid to "bfullname" and etypeid to "efullname".
                    dataList.Add(new
                    {
                        text = dataSource.GetValue<string>(key),
                        key = key,
                        showfield = key == "branchid" ? "bcfullname" : string.Format("{0}fullname", key.Substring(0, 1))
                    });
                }
            }
            selector.DataSource = dataList;
            selector.SelectedIndex = 0;
        }

        /// <summary>
        /// Y options come from the selected detail fields, kept in ddistdetailfield order and bound
        /// as unchecked rows.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // The map covers twenty-two fields; fhl and wcl are absent. Selecting the two rate
            // columns therefore never adds a Y option for them.
            IHashObject dataSource = new HashObject();
            //记录 value绑定的列 ， text显示的字段
            dataSource.Add(new string[] { "dhsl", "dhbj", "dhje", "ckdhdj", "dhckje", "dhzk", "dhwsdj", "dhhsdj", "dhwsje", "dhsl1", "dhse", "dhhsje", "dhzke", "fhsl", "fhhsje", "fhckje", "zzsl", "zzhsje", "zzckje", "wfhsl", "wfhhsje", "wfhckje" },
                   new object[] { "订货数量", "订货报价", "订货金额", "参考订货单价", "订货参考金额", "订货折扣", "订货无税单价", "订货含税单价", "订货无税金额", "订货税率", "订货税额", "订货含税金额", "订货折扣额", "发货数量", "发货含税金额", "发货参考金额", "终止数量", "终止含税金额", "终止参考金额", "未发货数量", "未发货含税金额", "未发货参考金额" });
            //获取“分析明细”字段
            string colInfo = queruData.GetValue<string>("ddistdetailfield", "");
            string[] colArr = colInfo.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            //获取“分组维度和分析明细”对应“分析明细”字段
            HashObjectList detailList = new HashObjectList();
            foreach (string col in colArr)
            {
                if (dataSource.ContainsKey(col))
                {
                    detailList.Add(new
                    {
                        text = dataSource.GetValue<string>(col.ToString()),
                        key = col,
                        Checked = false
                    });
                }
            }
            grid.DataSource = detailList;
            // Equals the number of options, for example 3 when ddistdetailfield is
            // "dhsl,fhsl,wcl", and 0 when nothing matches.
            grid.DefaultRowCount = detailList.Count > 0 ? detailList.Count : 0;
        }
    }
}
