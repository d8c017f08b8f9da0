/*
 * Configures a report of sales and stock per product. It defines the grid columns and their
 * default visibility. Before each refresh it decides which dimension and measure columns show,
 * from the query's dlistfield and ptypecategory values, and it reorders columns to follow the
 * chosen grouping. It fills the chart axis pickers and wires the query page: default dates and
 * branch, a branch mode list that switches the vchtypeid option set, and keystroke, text and focus
 * checks on the two sale-percent boxes. Picking a saved schema in the QuerySchema drop-down
 * restores its stored vchtypeid selection, and the flag and queryVchtypeid fields carry that
 * choice to the branch text-change handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.SysUtils;
using DalreMex.Base;
using CarpaClient.Selector;
using CarpaClient.Controls;
using DalreMex.SysUtils;

namespace CarpaClient.Report
{
    public class PtypePopularHoardingAnalyseAction : ReportTemplateAction
    {
        /// <summary>
        /// The vchtypeid check box list on the query page. It is assigned in QueryItemExtHandler,
        /// which is also where every handler that rebinds it is attached.
        /// </summary>
        private CheckBoxList chkList;
        public override void Initialize()
        {
            base.Initialize();
            //向 表格字段名变灰列集合 中 填加数据
            RptGridColInitVisibleStateRegister.Add("btypeid", false);
            // Each entry starts as false. SetRptGridBeforeRefresh flips it per column through
            // ChangeRptGridColumnVisibleState once the user's list fields are known.
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            //缺省 表格 列 项 不 可用
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
            //为报表条件加载后 重新设置表格显示内容绑定 赋予 相应的方法
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            //随引擎各操作员的 报表权限 进行的 列的绑定
            Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            //得到作用域的类型得到权限
            IHashObject hoReportPowerList = ServerContext["ReportPowerList"] as IHashObject;
        }
        protected override string DataProcName
        {
            // Identifier returned to the report template as this report's data procedure name.
            get { return "PtypePopularHoardingAnalyse"; }
        }
        /// <summary>
        /// After the grid loads, its custom visible set is cut down to the base-info columns for
        /// the first product category level and the branch.
        /// </summary>
        void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Field names are wrapped in commas before the lookup so a short name cannot match
            // inside a longer one: ',ptypeid,' is not found in ',ptypeid1,branchid,', while
            // ',ptypeid1,' is.
            string colList = ",ptypeid1,branchid,";
            DrpGrid drpGrid = sender as DrpGrid;
            ////清空查询页面的自定义可见列
            drpGrid.ClearVisibleColumns();
            foreach (Column column in drpGrid.Columns)
            {
                if (column is Galbenia.Windows.Controls.XWBaseInfoColumn
                    && colList.IndexOf(string.Format(",{0},", column.DataField.ToLower() )) != -1)
                    drpGrid.AddVisibleColumn(column.DataField);
            }
        }
        //为报表条件加载后 重新设置表格显示内容绑定 赋予 相应的方法
        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // The row count drives both cell merging and the default row count. A column merges
            // equal adjacent cells only when it is visible, its name contains '$' and there is at
            // least one row. With zero rows, merging is turned off on every column.
            int qty = (Grid.DataSource as ICollection).Count;
            //设置列的可见性依据设置的视图中的值
            foreach (Column column in Grid.Columns)
            {
                if (column.IsVisible && column.ColumnName.Contains("$") && qty!=0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            // Both arms of the conditional yield qty, so the default row count always equals the
            // number of data rows, zero included.
            Grid.DefaultRowCount = (qty == 0 ? 0 : qty);
        }
        //初始化表格的列绑定
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Column definitions in display order. Dimension columns carry a TypeName and
            // DisplayFields naming the code and name sub-fields shown for them. The eight assist
            // text columns start hidden. Quantity columns round with the quantity digit setting,
            // and salepercent shows two decimals.
            List<TorvoDexColumnBase> ColumnList = new List<TorvoDexColumnBase>()
            {
            #region 列信息
                new  TorvoDexColumnBase (){DataField="btypeid",TypeName="btype",ColumnType=typeof(XWBaseInfoColumn).ToString (),
                                        DisplayCaptions="主供应商编号,主供应商名称",DisplayFields="busercode,bfullname" ,IsVisible=true,ColumnName="btypeid"},
                new  TorvoDexColumnBase (){DataField="branchid",TypeName="bctype",ColumnType=typeof(XWBaseInfoColumn).ToString (),
                                         DisplayFields="bcusercode,bcfullname" ,IsVisible=true,ColumnName="bctype"},
                new TorvoDexColumnBase (){DataField="ptypeid1",TypeName="ptype",ColumnType=typeof(XWBaseInfoColumn).ToString (),
                        DisplayCaptions="商品类别1编号,商品类别1名称",DisplayFields="pusercode,pfullname",IsVisible=true,ColumnName="ptypeid1"},
                new TorvoDexColumnBase (){DataField="ptypeid2",TypeName="ptype",ColumnType=typeof(XWBaseInfoColumn).ToString (),
                        DisplayCaptions="商品类别2编号,商品类别2名称",DisplayFields="pusercode,pfullname",Width=95,IsVisible=true,ColumnName="ptypeid2"},
                new TorvoDexColumnBase (){DataField="ptypeid3",TypeName="ptype",ColumnType=typeof(XWBaseInfoColumn).ToString (),
                        DisplayCaptions="商品类别3编号,商品类别3名称",DisplayFields="pusercode,pfullname",Width=95,IsVisible=true,ColumnName="ptypeid3"},
                new TorvoDexColumnBase (){DataField="ptypeid",TypeName="ptype",ColumnType=typeof(XWBaseInfoColumn).ToString (),
                        DisplayFields="pusercode,pfullname",IsVisible=true,ColumnName="ptype",Width=95},

                new TorvoDexColumnBase (){DataField="colorid",TypeName="pctype",ColumnType=typeof(XWBaseInfoColumn).ToString (),
                        DisplayFields="pcusercode,pcfullname",IsVisible=true,ColumnName="colorid",Width=95},
                new TorvoDexColumnBase (){DataField="sizeid",TypeName="pstype",ColumnType=typeof(XWBaseInfoColumn).ToString (),
                        DisplayFields="psusercode,psfullname",IsVisible=true,ColumnName="sizeid",Width=95},

                new TorvoDexColumnBase (){DataField="issuedate",Caption="上市日期",TypeName="date",ColumnType=typeof(XWNumberColumn).ToString (),
                        IsVisible=true},
                new TorvoDexColumnBase (){DataField="stopdate",Caption="过季日期",TypeName="date",ColumnType=typeof(XWNumberColumn).ToString (),
                        IsVisible=true},

                new TorvoDexColumnBase (){DataField="assist1",ColumnType=typeof(TextColumn).ToString (),ColumnName="assist1",Width=95,
                        IsVisible=false},
                new TorvoDexColumnBase (){DataField="assist2",ColumnType=typeof(TextColumn).ToString (),ColumnName="assist2",Width=95,
                        IsVisible=false},
                new TorvoDexColumnBase (){DataField="assist3",ColumnType=typeof(TextColumn).ToString (),ColumnName="assist3",Width=95,
                        IsVisible=false},
                new TorvoDexColumnBase (){DataField="assist4",ColumnType=typeof(TextColumn).ToString (),ColumnName="assist4",Width=95,
                        IsVisible=false},
                new TorvoDexColumnBase (){DataField="assist5",ColumnType=typeof(TextColumn).ToString (),ColumnName="assist5",Width=95,
                        IsVisible=false},
                new TorvoDexColumnBase (){DataField="assist6",ColumnType=typeof(TextColumn).ToString (),ColumnName="assist6",Width=95,
                        IsVisible=false},
                new TorvoDexColumnBase (){DataField="assist7",ColumnType=typeof(TextColumn).ToString (),ColumnName="assist7",Width=95,
                        IsVisible=false},
                new TorvoDexColumnBase (){DataField="assist8",ColumnType=typeof(TextColumn).ToString (),ColumnName="assist8",Width=95,
                        IsVisible=false},

                new TorvoDexColumnBase (){DataField="beforeqty",Caption="上期库存",TypeName="qty",ColumnType=typeof(XWNumberColumn).ToString (),
                       RoundMode= DataDigits.Digits_QtyRound,IsVisible=true},
                new TorvoDexColumnBase (){DataField="currentrukuqty",Caption="本期入库",TypeName="qty",ColumnType=typeof(XWNumberColumn).ToString (),
                       RoundMode= DataDigits.Digits_QtyRound,IsVisible=true},
                new TorvoDexColumnBase (){DataField="saleqty",Caption="销售数量",TypeName="qty",ColumnType=typeof(XWNumberColumn).ToString (),
                       RoundMode= DataDigits.Digits_QtyRound,IsVisible=true},
                new TorvoDexColumnBase (){DataField="percentbase",Caption="销售基数",TypeName="qty",ColumnType=typeof(XWNumberColumn).ToString (),
                        RoundMode= DataDigits.Digits_QtyRound,IsVisible=true},
                new TorvoDexColumnBase (){DataField="salepercent",Caption="销售比例(%)",ColumnType=typeof(XWNumberColumn).ToString (),
                       RoundMode= DataDigits.Digits_QtyRound,IsVisible=true,DecimalScale=2},
                new TorvoDexColumnBase (){DataField="currentqty",Caption="本期库存",TypeName="qty",ColumnType=typeof(XWNumberColumn).ToString (),
                       RoundMode= DataDigits.Digits_QtyRound,IsVisible=true},

            #endregion
            };
            // The list goes through the shared helper first, and AddPtypeAssists is then called on
            // the same grid.
            FzDrpGridUtils.AppendColumnByUser(grid, ColumnList);
            AddPtypeAssists(grid);
        }
        //表格刷新之前设置此时列是否可见
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // Date and measure columns shown on every query. The trailing comma lets the last name
            // match the comma-wrapped lookup below.
            string NameAndPriceColumns = "issuedate,stopdate,beforeqty,currentrukuqty,currentqty,saleqty,percentbase,salepercent,";
            //清空查询页面的自定义可见列
            (grid as DrpGrid).ClearVisibleColumns();
            // dlistfield is the comma-joined list of dimensions picked on the query page; it is
            // empty when none is given.
            string listFields = queryParams.GetValue<string>("dlistfield", "");

            string b_Comma = string.IsNullOrEmpty(listFields) ? "" : ",";
            // branchid is always prepended and a 'qty' placeholder appended. The separating comma
            // is added only for a non-empty list. Example: 'ptypeid,colorid' becomes
            // ',branchid,ptypeid,colorid,qty', and an empty list becomes ',branchid,qty'.
            listFields = string.Format(",branchid,{0}{1}qty", listFields, b_Comma);

            // The placeholder expands into the fixed columns, so the example ends as
            // ',branchid,ptypeid,colorid,issuedate,stopdate,...,salepercent,', with every name
            // enclosed in commas.
            listFields = listFields.Replace("qty", NameAndPriceColumns);

            // Each column is matched by its lower-cased, trimmed data field wrapped in commas;
            // columns with no data field count as unmatched. Base-info columns are shown through
            // the register and the visible set, and plain columns through IsVisible and
            // SetCommonColumnVisible.
            foreach (Column column in grid.Columns)
            {
                if (column.DataField != null && listFields.IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >= 0)
                {
                    //判断，如果是维度列则 字段名称变灰
                    if (column is Galbenia.Windows.Controls.XWBaseInfoColumn)
                    {
                        // A matched dimension column gets its register entry set and is added back
                        // to the visible set that was cleared above.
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
                    //判断，如果是维度列则 字段名称变灰
                    if (column is Galbenia.Windows.Controls.XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    else
                    {
                        // An unmatched plain column is hidden. An unmatched dimension column only
                        // has its register entry cleared, because the visible set was already
                        // emptied.
                        column.IsVisible = false;
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                    }
                }
                //根据适用范围在查询页面重新设置二级分组以及控制分组的显示状态
                if (listFields.IndexOf("ptypecategory") != -1)
                {
                    // When ptypecategory is among the list fields, the picked category levels are
                    // read. An empty value gives no entries.
                    string[] val = queryParams.GetValue<string>("ptypecategory", "").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Among the columns defined above, only ptypeid1 to ptypeid3 contain ptypeid
                    // and are eight characters long. The eighth character is their level digit.
                    if (column.DataField!=null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        // Levels up to the number of picked entries are shown, and one level when
                        // nothing is picked. Example: '1,2' gives a count of 2, so ptypeid1 and
                        // ptypeid2 are shown and ptypeid3 keeps its earlier state. The count is
                        // compared, not the picked values.
                        int ptypecategory = (val.Length == 0 ? 1 : val.Length);
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= ptypecategory)
                        {
                            //类别列 字段名称变灰
                            ChangeRptGridColumnVisibleState (column.DataField, true);
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        }
                    }
                }
            }
        }
      
        /// <summary>
        /// 初始化行列的内容
        /// </summary>
        /// <param name="selector"></param>
        /// <param name="queruData"></param>
        /// <returns></returns>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // Builds the chart X-axis choices. The branch entry is always first, and a product
            // entry shown by pfullname is added only when dlistfield holds ptypeid as a whole
            // item.
            IHashObject XNameData = new HashObject() { { "ptypeid", "商品" } };
            HashObjectList XChartList = new HashObjectList();
            XChartList.Add(new HashObject(new[] { "text", "key", "showfield" }, new object[] { "机构", "branchid", "bcfullname" }));
            //将分析的行列对象进行重新组织后对其进行绑定
            string listFields = queruData.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            string[] arrList = listFields.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string key in arrList)
            {
                if (XNameData.ContainsKey(key) && key == "ptypeid")
                    XChartList.Add(new HashObject(new[] { "text", "key", "showfield" }, new object[] { XNameData.GetValue<string>(key), key, "pfullname" }));
            }
            selector.DataSource = XChartList;
            // The branch entry is always present, so the first item is always selected.
            selector.SelectedIndex = (XChartList.Count > 0 ? 0 : -1);
        }

        /// <summary>
        /// 系统预定义表格列表
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="queruData"></param>
        /// <returns></returns>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Y-axis choices are five quantity measures, all unchecked at start; salepercent is
            // not offered. The grid's default row count is set to the list size, which is five.
            HashObjectList YChartList = new HashObjectList();
            YChartList.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "上期库存", "beforeqty" ,false}));
            YChartList.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "本期入库", "currentrukuqty" ,false }));
            YChartList.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "销售数量", "saleqty" ,false}));
            YChartList.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "本期库存", "currentqty" ,false}));
            YChartList.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "销售基数", "percentbase" ,false}));
            
            (grid as DataGrid).DataSource = YChartList;
            (grid as DataGrid).DefaultRowCount = (YChartList.Count > 0 ? YChartList.Count : 0);
        }

        /// <summary>
        /// Set true by drpEdit_Change after a saved schema is applied. The branch text-change
        /// handler reapplies queryVchtypeid only while this is true, and then sets it back to
        /// false.
        /// </summary>
        bool flag = false;

        /// <summary>
        /// Comma-separated vchtypeid values taken from the last applied schema. The branch text
        /// handler replaces it with '1,2,3' after each text change.
        /// </summary>
        string queryVchtypeid = string.Empty;
        /// <summary>
        /// Three vchtypeid options used in internal branch mode; the entries are added in
        /// QueryItemExtHandler.
        /// </summary>
        IList InternalBC = new HashObjectList();
        /// <summary>
        /// Two vchtypeid options used in franchise mode, and at start when the branch code begins
        /// with 00004.
        /// </summary>
        IList JMSBC = new HashObjectList();
        /// <summary>
        /// Query page control and check box maps kept from QueryItemExtHandler.
        /// </summary>
        Dictionary<string, System.Windows.Controls.Control> _queryControlDict = null;
        Dictionary<string, CheckBox> _queryCheckBoxDict = null;
        string beforeChangeStr = string.Empty;//销售比例输入框原始值
        /// <summary>
        /// Caret position saved with beforeChangeStr on each accepted keystroke. A value of -1
        /// means nothing has been saved, so a revert leaves the caret where it is.
        /// </summary>
        int seStart = -1;
        /// <summary>
        /// Id of the schema picked in QuerySchema; ReturnqueryFieldValue sends it to the service.
        /// </summary>
        string QuerySchemaId = string.Empty;

        /// <summary>
        /// 处理查询页面的相关内容
        /// </summary>
        /// <param name="queryControlDict"></param>
        /// <param name="queryCheckBoxDict"></param>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Keeps the maps for later handlers, then hooks the schema drop-down on the first
            // child form.
            _queryControlDict = queryControlDict;
            _queryCheckBoxDict = queryCheckBoxDict;
            DropDownEdit drpEdit = base.Form.ChildForms[0].GetControl<DropDownEdit>("QuerySchema");
            drpEdit.Change += new EventHandler(drpEdit_Change);
            //处理行列分组的预定义值
            HashObject DefaultDrp = new HashObject(
               new[] { "ptypecategory" },
                         new object[] { "" }
                );
            // Rows of the dlistfield grid whose value is a key of DefaultDrp (only ptypecategory)
            // are marked checked, so category grouping is on by default. With ptypecategory
            // defaulting to '1', SetRptGridBeforeRefresh then shows the first category column.
            DataGrid dataGrid_Dlistfield = queryControlDict["dlistfield"] as DataGrid;
            IList dataGrid_Dlistfield_List = dataGrid_Dlistfield.SaveData();
            foreach (IHashObject hobj in dataGrid_Dlistfield_List)
            {
                if (DefaultDrp.ContainsKey(hobj.GetValue<string>("value", "")))
                    hobj["checked"] = true;
            }
            CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            ptypecategory.Value = new object[] { "1" };

            // The publication-date range starts as a wide fixed span. The Change handlers below
            // check the start against the end.
            gooddate_s = queryControlDict["goodsdate_s"] as DateEdit;
            gooddate_s.Text = "2000-01-01";
            gooddate_s.Value = "2000-01-01";
            gooddate_e = queryControlDict["goodsdate_e"] as DateEdit;
            gooddate_e.Text = "2051-12-31";
            gooddate_e.Value = "2051-12-31";
            TextEdit salepercent_s = queryControlDict["salepercent1"] as TextEdit;
            TextEdit salepercent_e = queryControlDict["salepercent2"] as TextEdit;
            // Both sale-percent boxes share one set of handlers. KeyPress filters characters and
            // saves the prior text, TextChanged reverts over-long input to that text, and
            // LostFocus rejects malformed numbers.
            salepercent_s.KeyPress += new EventHandler<KeyPressEventArgs>(salePercent_KeyPress);
            salepercent_e.KeyPress += new EventHandler<KeyPressEventArgs>(salePercent_KeyPress);
            salepercent_s.TextChanged += new EventHandler(salePercent_TextChanged);
            salepercent_e.TextChanged += new EventHandler(salePercent_TextChanged);
            salepercent_s.LostFocus += new EventHandler(salePercent_LostFocus);
            salepercent_e.LostFocus += new EventHandler(salePercent_LostFocus);
            //处理封闭类型的内容
            (queryCheckBoxDict["dlistfield"]).IsChecked = true;
            (queryCheckBoxDict["ptypecategory"]).IsChecked = true;
            (queryControlDict["containsstop"] as CheckBox).IsChecked = true;
            (queryControlDict["percentmode"] as RadioButtonList).SelectedIndex = 2;

            XWSelectorEdit branchid = queryControlDict["branchid"] as XWSelectorEdit;
            rdoList = queryControlDict["branchmode"] as RadioButtonList;
            // For a franchise operator, the branch is fixed to the operator's own branch, mode 1
            // is selected and both controls are disabled. Otherwise the branch defaults to a fixed
            // internal code and caption. The Tag strings carry the same selecttype values that
            // SetSetParams writes.
            if (AppUtils.IsJmOperator)
            {
                branchid.Tag = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=ktypeid";
                branchid.Value = AppUtils.branchid;
                branchid.Text = AppUtils.branchname;
                branchid.IsEnabled = false;
                rdoList.SelectedIndex = 1;
                rdoList.IsEnabled = false;
            }
            else
            {
                branchid.Tag = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=ktypeid";
                branchid.Value = "00001";
                branchid.Text = "内部机构";
            }
            (queryCheckBoxDict["branchid"]).IsChecked = true;
            (branchid.Selector as ReportSelector).SetParamsBeforeBegin = new SelectorSetParams(SelectorSetParams);

            // The option set follows the branch value: a code starting with 00004, the code
            // franchise mode assigns below, gets the two-entry list, and any other code gets the
            // three-entry list. Passing null checks every option.
            chkList = queryControlDict["vchtypeid"] as CheckBoxList;
            string v = ((branchid).Value).ToString();
            JMSBC.Add(new HashObject(new[] { "text", "value" }, new string[] { "批发", "1" }));
            JMSBC.Add(new HashObject(new[] { "text", "value" }, new string[] { "零售", "2" }));
            InternalBC.Add(new HashObject(new[] { "text", "value" }, new string[] { "批发", "1" }));
            InternalBC.Add(new HashObject(new[] { "text", "value" }, new string[] { "零售", "2" }));
            InternalBC.Add(new HashObject(new[] { "text", "value" }, new string[] { "加盟商配货", "3" }));
            if (v.StartsWith("00004"))
                SetCboValueAndChecked(chkList, JMSBC, null);
            else
                SetCboValueAndChecked(chkList, InternalBC, null);
            (queryCheckBoxDict["vchtypeid"]).IsChecked = true;

            // The Clear button rebinds the vchtypeid options for the current mode without setting
            // a selection.
            Button BtnClear = CommonQueryControl("BtnClear") as Button;
            BtnClear.Click += new EventHandler(btnClear_Click);
            (queryControlDict["branchmode"] as RadioButtonList).Change += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    // Mode 0 resets the branch to the internal default and the three-entry
                    // options; any other mode sets the franchise default and the two-entry
                    // options. Every option ends up checked, the ktypeid selector is cleared and
                    // the branch condition box is ticked.
                    string branchMode = ((((RadioButtonList)sender).Value)).ToString();
                    branchMode = branchMode == null ? "0" : branchMode;
                    XWSelectorEdit branchCtrl = queryControlDict["branchid"] as XWSelectorEdit;
                    XWSelectorEdit ktypeCtrl = queryControlDict["ktypeid"] as XWSelectorEdit;
                    if (branchMode.Equals("0"))
                    {
                        branchCtrl.Tag = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=ktypeid";
                        branchCtrl.Value = "00001";
                        branchCtrl.Text = "内部机构";
                        SetCboValueAndChecked(chkList, InternalBC, null);
                    }
                    else
                    {
                        branchCtrl.Tag = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=ktypeid";
                        branchCtrl.Value = "00004";
                        branchCtrl.Text = "加盟机构";
                        SetCboValueAndChecked(chkList, JMSBC, null);
                    }
                    ktypeCtrl.Text = null;
                    ktypeCtrl.Value = null;
                    queryCheckBoxDict["branchid"].IsChecked = true;
                });
            (queryControlDict["branchid"] as XWSelectorEdit).TextChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    // Runs on every branch text change, including the ones caused by the branch
                    // mode handler. Only right after a schema change (flag true) does it rebind
                    // vchtypeid for the current mode and restore the schema's selection. An empty
                    // stored selection splits into one empty item, and SetCboValueAndChecked then
                    // leaves the list's value as it is.
                    if (flag)
                    {
                        string branchMode = ((rdoList.Value)).ToString();
                        object vch = chkList.Value;
                        string checkedVch = ((chkList.Value)).ToString();
                        branchMode = branchMode == null ? "0" : branchMode;
                        if (branchMode.Equals("0"))
                        {
                            string checkIfChecked = ReturnqueryFieldValue("fieldname", "vchtypeid");
                            SetCboValueAndChecked(chkList, InternalBC, checkIfChecked != null ? queryVchtypeid.Split(',') : new object[] { "" });
                        }
                        else
                        {
                            string checkIfChecked = ReturnqueryFieldValue("fieldname", "vchtypeid");
                            SetCboValueAndChecked(chkList, JMSBC, checkIfChecked != null ? queryVchtypeid.Split(',') : new object[] { "" });
                        }
                    }
                    // Cleared after every text change, so later branch edits no longer restore the
                    // schema selection.
                    flag = false;
                    queryVchtypeid = "1,2,3";
                });
            gooddate_s.Change += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    // A start date after the end date raises an alert and resets the start to its
                    // default. An empty end date skips the check.
                    if (!string.IsNullOrEmpty(gooddate_e.Text))
                    {
                        if (UIUtils.CheckAlert(((Convert.ToDateTime(gooddate_s.Value)) > Convert.ToDateTime((gooddate_e).Value)), "上市日期起始不能大于上市日期截止"))
                        {
                            gooddate_s.Value = "2000-01-01";
                            gooddate_s.Text = "2000-01-01";
                        }
                    }
                });
            gooddate_e.Change += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    // Same check from the end date's side. On failure the end date is reset to a
                    // fixed value.
                    if (!string.IsNullOrEmpty(gooddate_e.Text))
                    {
                        if (UIUtils.CheckAlert(((Convert.ToDateTime(gooddate_s.Value)) > Convert.ToDateTime((gooddate_e).Value)), "上市日期起始不能大于上市日期截止"))
                        {
                            gooddate_e.Value = "2050-01-01";
                            gooddate_e.Text = "2050-01-01";
                        }
                    }
                });
        }
        //更新行下拉框选择事件
        private void drpEdit_Change(object sender, EventArgs e)
        {
            // Applies a saved schema. Its id is stored, vchtypeid is rebound for the current
            // branch mode with the schema's stored selection, and flag and queryVchtypeid are set
            // so the next branch text change reapplies the same selection.
            DropDownEdit drpEdit = sender as DropDownEdit;
            QuerySchemaId = (((drpEdit.Value)).ToString());
            RadioButtonList branchModeDrd = CommonQueryControl("branchmode") as RadioButtonList;
            string branchMode = ((branchModeDrd.Value)).ToString();
            object vch = chkList.Value;
            string checkedVch = ((chkList.Value)).ToString();
            string queryvalue = string.Empty;
            branchMode = branchMode == null ? "0" : branchMode;
            if (branchMode.Equals("0"))
            {
                queryvalue = ReturnqueryFieldValue("fieldname", "vchtypeid");
                SetCboValueAndChecked(chkList, InternalBC, queryvalue != null ? queryvalue.Split(',') : new object[] { "" });
            }
            else
            {
                queryvalue = ReturnqueryFieldValue("fieldname", "vchtypeid");
                SetCboValueAndChecked(chkList, JMSBC, queryvalue != null ? queryvalue.Split(',') : new object[] { "" });
            }
            flag = true;
            queryVchtypeid = queryvalue;
        }

        /// <summary>
        /// Attached as SetParamsBeforeBegin of the branch selector. It sets the selector parameters
        /// from the current branch mode and always returns true.
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            SetSetParams(base.Form.ChildForms[0].GetControl<XWSelectorEdit>("branchid"));
            return true;
        }
        /// <summary>
        /// Mode '0' gives selecttype 15 and any other mode 16. Both set quick query and name
        /// ktypeid as the control to clear, matching the Tag strings used in QueryItemExtHandler.
        /// </summary>
        private void SetSetParams(XWSelectorEdit control)
        {
            RadioButtonList branchModeDrd = base.Form.ChildForms[0].FindControl<RadioButtonList>("branchmode");
            string branchMode = ((branchModeDrd.Value)).ToString();
            if (branchMode.Equals("0"))
            {
                control.SelectorPageParams["selecttype"] = 15;
                control.SelectorPageParams["isquickquery"] = 1;
                control.SelectorPageParams["clearcontrol"] = "ktypeid";
            }
            else
            {
                control.SelectorPageParams["selecttype"] = 16;
                control.SelectorPageParams["isquickquery"] = 1;
                control.SelectorPageParams["clearcontrol"] = "ktypeid";
            }
        }
        /// <summary>
        /// Binds a check box list to text/value rows and sets its selection. Binding happens only
        /// when the list is non-empty and its first row has both keys; a first row missing either
        /// key returns at once, leaving binding and selection untouched.
        /// </summary>
        protected void SetCboValueAndChecked(CheckBoxList cboObj, IList dataSource, Object[] value)
        {
            if (dataSource != null && dataSource.Count > 0)
            {
                IHashObject h = (dataSource[0] as HashObject);
                if (!h.ContainsKey("text") || !h.ContainsKey("value"))
                    return;
                cboObj.DataSource = dataSource;
                cboObj.DataTextField = "text";
                cboObj.DataValueField = "value";
            }
            // A null value checks every option: for InternalBC the value becomes {'1','2','3'}. A
            // value whose first item is an empty string keeps the new binding but sets no
            // selection, and any other value is assigned as given.
            if (value == null)
            {
                object[] vStr = new object[(dataSource as ICollection).Count];
                for (int i = 0; i < (dataSource as ICollection).Count; i++)
                {
                    vStr[i] = (dataSource[i] as IHashObject).GetValue<string>("value");
                }
                cboObj.Value = vStr;
            }
            else if (value[0].ToString() != "")
                cboObj.Value = value;
        }
        /// <summary>
        /// Publication date editors and the branch mode list, captured in QueryItemExtHandler and
        /// read by its handlers.
        /// </summary>
        DateEdit gooddate_s;
        DateEdit gooddate_e;
        RadioButtonList rdoList = null;
        //检测销售比例输入正确与否
        private void salePercent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters one keystroke before it reaches the box. A '.' needs existing text and no
            // earlier '.'; '+' or '-' is allowed only into empty text; any other key must parse as
            // a digit. A rejected key sets Handled and returns.
            TextEdit salepercent = sender as TextEdit;
            string value = salepercent.Text;
            double numValue = 0;
            if (e.Char == '.')
            {
                if (string.IsNullOrEmpty(salepercent.Text))
                {
                    e.Handled = true;
                    return;
                }
                if (!(salepercent.Text.IndexOf('.') < 0))
                {
                    e.Handled = true;
                    return;
                }
            }
            if (e.Char == '+' || e.Char == '-')
            {
                if (!string.IsNullOrEmpty(salepercent.Text))
                {
                    e.Handled = true;
                    return;
                }
                if (salepercent.Text.IndexOf('+') >= 0 || salepercent.Text.IndexOf('-') >= 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
                if (!double.TryParse(e.Char.ToString(), out numValue) && e.Char != '.' && e.Char != '+' && e.Char != '-')
                {
                    e.Handled = true;
                    return;
                }
            // An accepted key saves the current text and caret, which TextChanged restores if the
            // resulting text breaks the format.
            beforeChangeStr = value;
            seStart = (salepercent).SelectionStart;
        }
        /// <summary>
        /// Rolls back to the text saved by KeyPress when the new text has more than two decimals,
        /// or an integer part longer than three characters (four when it carries a sign). Examples:
        /// '12.345' and '1234' revert, while '-123.45' stays.
        /// </summary>
        private void salePercent_TextChanged(object sender, EventArgs e)
        {
            TextEdit salepercent = sender as TextEdit;
            string value = salepercent.Text;
            if (value.Contains("."))
            {
                string[] valueDifVal = value.Split('.');
                if (valueDifVal[1].Length > 2)
                {
                    salepercent.Text = beforeChangeStr;
                    if (seStart != -1)
                        salepercent.SelectionStart = seStart;
                }
            }
            {
                // The braces only open a scope, and both branches inside return. The caret is
                // restored only when a position was saved.
                int totalLenth = 3;
                if (value.Contains("."))
                {
                    string[] valueDifVal = value.Split('.');
                    if (valueDifVal[0].Contains("+") || valueDifVal[0].Contains("-"))
                        totalLenth = 4;
                    if (valueDifVal[0].Length > totalLenth)
                    {
                        salepercent.Text = beforeChangeStr;
                        if (seStart != -1)
                            salepercent.SelectionStart = seStart;
                    }
                    return;
                }
                if (!value.Contains("."))
                {
                    if (value.Contains("+") || value.Contains("-"))
                        totalLenth = 4;
                    if (value.Length > totalLenth)
                    {
                        salepercent.Text = beforeChangeStr;
                        if (seStart != -1)
                            salepercent.SelectionStart = seStart;
                    }
                    return;
                }
            }

        }
        private void salePercent_LostFocus(object sender, EventArgs e)
        {
            // On leaving the box, empty text counts as 0 and passes. Text fails when it does not
            // parse as a double, has a sign directly before the point, or ends with a point. A
            // failure shows an alert and clears both Text and Value. Example: '12.' fails, while
            // '12' and '-5.5' pass.
            TextEdit salepercent = sender as TextEdit;
            string value = salepercent.Text;
            if (string.IsNullOrEmpty(value))
                value = "0";
            double numValue = 0;
            if (UIUtils.CheckAlert(!(double.TryParse(value, out numValue) && !value.Contains("-.") && !value.Contains("+.") && (value.IndexOf(".") != (value.Length - 1))), "销售比例录入错误"))
            {
                salepercent.Text = null;
                salepercent.Value = null;
            }
        }
        //“列选项”下拉列表的内容改变，对表格的列顺序重新排列时出发该方法
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            // Reorders columns to follow the grouping order: branchid first, then the dlistfield
            // items. When there is no dlistfield, groupfield is used as given.
            string listdic = null;
            if (queryParams.ContainsKey("dlistfield"))
            {
                listdic = string.Format("{0}{1}",
                    "branchid,", queryParams.GetValue<string>("dlistfield", ""));
            }
            if (listdic == null
                && queryParams.ContainsKey("groupfield"))
            {
                listdic = queryParams.GetValue<string>("groupfield");
            }
            if (listdic != null)
            {
                string[] listFields = listdic.ToLower().Split(",".ToCharArray());
                // One bucket of columns per list entry. DisplayIndex is then assigned bucket by
                // bucket.
                HashObject sortObj = new HashObject();
                foreach (string fieldsName in listFields)
                    sortObj.Add(fieldsName, new List<Column>());
                List<Column> columnList = null;
                string columnFieldName = null;
                bool ifTrue = false;
                // ifTrue becomes true when a visible merged ('$') column bound to
                // ptypeid_pusercode exists. Category columns are then not collected into the
                // ptypecategory bucket.
                string categoryCheck = "," + listdic.ToLower().Trim(',') + ",";
                if (categoryCheck.Contains(",ptypecategory,"))
                {
                    foreach (Column c in Grid.Columns)
                    {
                        if ((c.ColumnName ?? "").Contains("$"))
                        {
                            if (c.IsVisible && c.DataField != null && c.DataField == "ptypeid_pusercode")
                                ifTrue = true;
                        }
                    }
                }
                //列分组排序
                foreach (Column c in Grid.Columns)
                {
                    // A '$' column joins every bucket whose name its field starts with. While
                    // ifTrue is false, a category column also joins the ptypecategory bucket. Any
                    // other column joins only the bucket named exactly by its field.
                    columnFieldName = c.DataField == null ? "" : c.DataField.ToLower();
                    //判断该列是否需要排序                    
                    if ((c.ColumnName ?? "").Contains("$"))
                    {
                        foreach (string sortColumnFieldName in listFields)
                        {
                            if (columnFieldName.StartsWith(sortColumnFieldName))
                            {
                                columnList = sortObj.GetValue<List<Column>>(sortColumnFieldName);
                                columnList.Add(c);
                            }
                            else if (sortColumnFieldName.Equals("ptypecategory")
                                      && (!ifTrue)
                                      && (columnFieldName.IndexOf("ptypeid1") >= 0
                                      || columnFieldName.IndexOf("ptypeid2") >= 0
                                      || columnFieldName.IndexOf("ptypeid3") >= 0))
                            {
                                columnList = sortObj.GetValue<List<Column>>(sortColumnFieldName);
                                columnList.Add(c);
                            }
                        }
                    }
                    else if (sortObj.ContainsKey(columnFieldName))
                    {
                        columnList = sortObj.GetValue<List<Column>>(columnFieldName);
                        columnList.Add(c);
                    }
                }
                //排序
                int i = 0;
                // Indexes run from 0 across the buckets in list order. Example: 'branchid,ptypeid'
                // puts the branch columns first and the product columns after them. A column
                // collected into two buckets keeps the index from the later one.
                foreach (string sortColumnFieldName in listFields)
                {
                    columnList = sortObj.GetValue<List<Column>>(sortColumnFieldName);
                    foreach (Column c in columnList)
                    {
                        c.DisplayIndex = i;
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Looks a control up on the first child form, which holds the query controls; returns null
        /// when there is no child form.
        /// </summary>
        private object CommonQueryControl(string fieldName)
        {
            if (base.Form.ChildForms.Length > 0)
                return base.Form.ChildForms[0].FindControl(fieldName);
            else
                return null;
        }
        /// <summary>
        /// Rebinds the chkList field for the current branch mode without setting a selection; index
        /// 1 selects the two-entry set.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            RadioButtonList rdoList = CommonQueryControl("branchmode") as RadioButtonList;
            CheckBoxList chkList = CommonQueryControl("vchtypeid") as CheckBoxList;
            if (rdoList.SelectedIndex == 1)
            {
                SetCboValueAndChecked(this.chkList, JMSBC, new object[] { "" });
            }
            else
            {
                SetCboValueAndChecked(this.chkList, InternalBC, new object[] { "" });
            }
        }
        /// <summary>
        /// Asks the service for the sale-type check rows of the current QuerySchemaId. It returns
        /// the queryfieldvalue of the first row whose keyField equals valueOfKey, or an empty
        /// string when no row matches.
        /// </summary>
        private string ReturnqueryFieldValue(string keyField, string valueOfKey)
        {
            string s = string.Empty;
            IList dataSource = base.Service.GetSaleTypeCheckStatus(QuerySchemaId);
            foreach (HashObject hvalue in dataSource)
            {
                if (hvalue.GetValue<string>(keyField) == valueOfKey)
                {
                    s = hvalue.GetValue<string>("queryfieldvalue"); break;
                }
            }
            return s;
        }
    }
}
