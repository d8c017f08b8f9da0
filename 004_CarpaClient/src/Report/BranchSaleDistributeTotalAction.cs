/*
 * Drives a sales distribution summary report. It builds the grid columns and decides before each
 * refresh which columns show, based on the query parameters. It also fills the chart axis
 * selectors, checks the query before it runs and sets defaults on the query controls.
 * SetRptGridBeforeRefresh stores the parameters in _queryParams, and Grid_AfterDataBind reads them
 * to show only the chosen measure columns, so a refresh must come before that bind does anything.
 * QueryItemExtHandler stores the query control dictionaries and wires the branch, branch mode and
 * query schema handlers; QuerySchema_Change and TextChanged use those dictionaries, so
 * QueryItemExtHandler must run first. QuerySchema_Change also stamps _qsCheckTime, which tells
 * TextChanged to restore the schema's saved selections instead of selecting every option.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa;
using Galbenia.Windows.Controls;
using DalreMex.SysUtils;
using CarpaClient.SysUtils;
using CarpaClient.Controls;
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using System.Windows.Controls;
using System.Xml.Serialization;
using DalreMex.Base;
using Control = System.Windows.Controls.Control;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    #region “区域-商品-时间分布统计表”类
    /// <summary>
    /// Report action whose column visibility is settled in three steps: SetRptGridBeforeRefresh,
    /// then BeforeDataBind merging, then AfterDataBind measure filtering.
    /// </summary>
    public class BranchSaleDistributeTotalAction : ReportTemplateAction
    {
        /// <summary>
        /// Hooks the grid's load and bind events after the base setup. It then registers seven
        /// base-info data fields with false in RptGridColInitVisibleStateRegister. PTYPEID1 is left
        /// out, which matches Grid_Loaded keeping only ptypeid1 visible.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Loaded sets the default visible columns; BeforeDataBind and AfterDataBind run around
            // every data bind.
            this.Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            this.Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);
            // Each field is registered with false. The first product category field is not among
            // them, so it is the only category field not registered as hidden.
            RptGridColInitVisibleStateRegister.Add(T_BTYPE.BTYPEID, false);
            RptGridColInitVisibleStateRegister.Add(T_ETYPE.ETYPEID, false);
            RptGridColInitVisibleStateRegister.Add(T_PTYPE.PTYPEID, false);
            RptGridColInitVisibleStateRegister.Add(T_PTYPE.PTYPEID2, false);
            RptGridColInitVisibleStateRegister.Add(T_PTYPE.PTYPEID3, false);
            RptGridColInitVisibleStateRegister.Add(T_PCTYPE.COLORID, false);
            RptGridColInitVisibleStateRegister.Add(T_PSTYPE.SIZEID, false);
        }

        /// <summary>
        /// 设置配置列默认选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            //只把商品类别1默认选中
            string defaultStr = ",ptypeid1,";
            DrpGrid grid = sender as DrpGrid;
            // The visible column list is cleared first, so after loading only the columns matched
            // below are in it.
            grid.ClearVisibleColumns();
            foreach (Column column in grid.Columns)
            {
                // Both sides are wrapped in commas, so only whole names match. For example,
                // "PTYPEID1" lowercases to ",ptypeid1," and is found, while "ptypeid" becomes
                // ",ptypeid," and is not found inside ",ptypeid1,". Only XWBaseInfoColumn columns
                // qualify.
                if (column is XWBaseInfoColumn && defaultStr.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                {
                    // Adds the matched base-info column to the grid's visible list by its
                    // DataField.
                    grid.AddVisibleColumn(column.DataField);
                }
            }
        }

        /// <summary>
        /// Before each bind, turns on AutoMerge for visible columns whose ColumnName contains "$"
        /// or "assist", but only when there is data. Every other column has AutoMerge set to false.
        /// A column merged on an earlier bind therefore stops merging once it is hidden or the data
        /// source is empty.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            int count = Grid.DataSource.Count;
            foreach (Column column in Grid.Columns)
            {
                if (column.IsVisible && column.ColumnName.Contains("$") && count != 0) column.AutoMerge = true;
                else if (column.IsVisible && column.ColumnName.Contains("assist") && count != 0)
                    column.AutoMerge = true;
                else column.AutoMerge = false;
            }

            // The grid's default row count follows the data: 12 rows give 12, and an empty source
            // gives 0.
            Grid.DefaultRowCount = count == 0 ? 0 : count;
        }

        /// <summary>
        /// After each bind, shows a distributing column only when its measure is among the
        /// ddistdetailfield values chosen in the query. It returns at once until
        /// SetRptGridBeforeRefresh has stored _queryParams.
        /// </summary>
        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            if (_queryParams == null) return;
            string ddistdetailfield = _queryParams.GetValue<string>("ddistdetailfield", "").ToLower();
            // The lowercased list is wrapped in commas; for example, "QTY,TOTAL" becomes
            // ",qty,total,".
            ddistdetailfield = "," + ddistdetailfield + ",";
            (sender as DrpGrid).ClearVisibleDisColumns();
            foreach (Column column in Grid.Columns)
            {
                // Columns without a DataField, such as the "distributecolumn" parent, are skipped.
                if (column.DataField == null) continue;
                else
                {
                    if (IsDistributingField(column.DataField))
                    {
                        // Takes the fourth underscore-separated part of the DataField as the
                        // measure name, so every field that passes IsDistributingField needs at
                        // least four parts. The lookup is a plain substring search on the wrapped
                        // list: a fourth part of "qty" is found in ",qty,total,", and that column
                        // becomes visible.
                        column.IsVisible = ddistdetailfield.IndexOf(column.DataField.Split('_')[3]) >= 0;
                        // Only the columns made visible are registered with the grid as visible
                        // distribution columns.
                        if (column.IsVisible) (sender as DrpGrid).AddVisibleColumns(column.DataField, true);
                    }
                }
            }
        }


        protected override string DataProcName
        {
            get { return ProcNames.FZBranchSaleDistributeTotal; }
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        /// <param name="grid"></param>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Column set passed to FzDrpGridUtils.AppendColumnByUser. It has eight base-info
            // columns: customer, handler, three product categories, product, color and size, each
            // with a code field and a full-name field. Eight assist text columns start hidden. A
            // "distributecolumn" parent groups the quantity and tax-inclusive total number
            // columns.
            List<TorvoDexColumnBase> collection = new List<TorvoDexColumnBase>() {
               new TorvoDexColumnBase() {
                                           // For base-info columns, DisplayFields and
                                           // DisplayCaptions list the code field and name field in
                                           // the same order, separated by a comma.
                                           TypeName = T_BTYPE.TypeName,
                                           DataField = T_BTYPE.BTYPEID,
                                           DisplayCaptions = "客户编号,客户名称",
                                           DisplayFields = "busercode,bfullname",
                                           ColumnName = T_BTYPE.TypeName,
                                           IsVisible = true,
                                           ColumnType = typeof(XWBaseInfoColumn).ToString()
                                   },
                new TorvoDexColumnBase() {
                                           TypeName =  T_ETYPE.TypeName,
                                           DataField = T_ETYPE.ETYPEID,
                                           DisplayFields = "eusercode,efullname",
                                           DisplayCaptions = "经手人编号,经手人名称",
                                           ColumnName = T_ETYPE.TypeName,
                                           IsVisible = true,
                                           ColumnType = typeof(XWBaseInfoColumn).ToString()
                                   },
                new TorvoDexColumnBase() {
                                           TypeName = T_PTYPE.TypeName,
                                           DataField = T_PTYPE.PTYPEID1,
                                           DisplayCaptions = "商品类别1编号,商品类别1名称",
                                           DisplayFields =  T_PTYPE.PUSERCODE + "," + T_PTYPE.PFULLNAME,
                                           ColumnName =  T_PTYPE.PTYPEID1,
                                           IsVisible = true,
                                           ColumnType = typeof(XWBaseInfoColumn).ToString()
                                   },
                new TorvoDexColumnBase() {
                                           TypeName =  T_PTYPE.TypeName,
                                           DataField =  T_PTYPE.PTYPEID2,
                                           DisplayCaptions = "商品类别2编号,商品类别2名称",
                                           DisplayFields =  T_PTYPE.PUSERCODE + "," + T_PTYPE.PFULLNAME,
                                           ColumnName =  T_PTYPE.PTYPEID2,
                                           IsVisible = true,
                                           ColumnType = typeof(XWBaseInfoColumn).ToString()
                                   },
                new TorvoDexColumnBase() {
                                           TypeName =  T_PTYPE.TypeName,
                                           DataField =  T_PTYPE.PTYPEID3,
                                           DisplayCaptions = "商品类别3编号,商品类别3名称",
                                           DisplayFields =  T_PTYPE.PUSERCODE + "," + T_PTYPE.PFULLNAME,
                                           ColumnName =  T_PTYPE.PTYPEID3,
                                           IsVisible = true,
                                           ColumnType = typeof(XWBaseInfoColumn).ToString()
                                   },
                new TorvoDexColumnBase() {
                                           TypeName =  T_PTYPE.TypeName,
                                           DataField =  T_PTYPE.PTYPEID,
                                           DisplayFields =  T_PTYPE.PUSERCODE + "," + T_PTYPE.PFULLNAME,
                                           ColumnName =  T_PTYPE.TypeName,
                                           IsVisible = true,
                                           ColumnType = typeof(XWBaseInfoColumn).ToString()
                                   },
                new TorvoDexColumnBase() {
                                           TypeName =  T_PCTYPE.TypeName,
                                           DataField =  T_PCTYPE.COLORID,
                                           DisplayFields =  T_PCTYPE.PCUSERCODE + "," + T_PCTYPE.PCFULLNAME,
                                           ColumnName =  T_PCTYPE.COLORID,
                                           IsVisible = true,
                                           ColumnType = typeof(XWBaseInfoColumn).ToString()
                                   },
                new TorvoDexColumnBase() {
                                           TypeName =  T_PSTYPE.TypeName,
                                           DataField =  T_PSTYPE.SIZEID,
                                           DisplayFields =  T_PSTYPE.PSUSERCODE + "," + T_PSTYPE.PSFULLNAME,
                                           ColumnName = T_PSTYPE.SIZEID,
                                           IsVisible = true,
                                           ColumnType = typeof(XWBaseInfoColumn).ToString()
                                   },
                new TorvoDexColumnBase() {
                                   DataField = T_PTYPE.ASSIST1,
                                   ColumnName =  T_PTYPE.ASSIST1,
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                                   },
                  new TorvoDexColumnBase() {
                                   DataField =  T_PTYPE.ASSIST2,
                                   ColumnName =  T_PTYPE.ASSIST2,
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                                   },
                   new TorvoDexColumnBase() {
                                   DataField =  T_PTYPE.ASSIST3,
                                   ColumnName =  T_PTYPE.ASSIST3,
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                                   },
                   new TorvoDexColumnBase() {
                                   DataField =  T_PTYPE.ASSIST4,
                                   ColumnName =  T_PTYPE.ASSIST4,
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                                   },
                   new TorvoDexColumnBase() {
                                   DataField =  T_PTYPE.ASSIST5,
                                   ColumnName =  T_PTYPE.ASSIST5,
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                                   },
                   new TorvoDexColumnBase() {
                                   DataField =  T_PTYPE.ASSIST6,
                                   ColumnName =  T_PTYPE.ASSIST6,
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                                   },
                   new TorvoDexColumnBase() {
                                   DataField =  T_PTYPE.ASSIST7,
                                   ColumnName =  T_PTYPE.ASSIST7,
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                                   },
                    new TorvoDexColumnBase() {
                                      DataField =  T_PTYPE.ASSIST8,
                                      ColumnName =  T_PTYPE.ASSIST8,
                                      IsVisible = false,
                                      ColumnType = typeof(TextColumn).ToString()
                                      },
               new TorvoDexColumnBase(){ 
                                   Caption = "",
                                   ColumnName = "distributecolumn",
                                   IsVisible = true,
                                   ColumnType = typeof(Column).ToString(),
                                   Children = new List<TorvoDexColumnBase>(){
                       new TorvoDexColumnBase() {
                                          // The two child measures take their rounding from
                                          // DataDigits. SetRptGridBeforeRefresh always adds
                                          // T_PTYPEFORSALE.QTY and TOTAL to the must-visible list.
                                          Caption = "数量" ,
                                          TypeName = T_PTYPEFORSALE.QTY,
                                          DataField = T_PTYPEFORSALE.QTY,
                                          RoundMode = DataDigits.Digits_QtyRound,
                                          IsVisible = true,
                                          ColumnType = typeof(XWNumberColumn).ToString()
                                      },
                      new TorvoDexColumnBase() {
                                          Caption = "价税合计",
                                          TypeName = T_PTYPEFORSALE.TOTAL,
                                          DataField = T_PTYPEFORSALE.TOTAL,
                                          RoundMode = DataDigits.Digits_TotalRound,
                                          IsVisible = true,
                                          ColumnType = typeof(XWNumberColumn).ToString()
                                      }
                              }
                          }
                      };
            // Appends the configured columns to the grid first. AddPtypeAssists then runs on the
            // grid that already holds them.
            FzDrpGridUtils.AppendColumnByUser(grid, collection);

            AddPtypeAssists(grid);
        }

        /// <summary>
        /// 初始化查询控件横坐标
        /// </summary>
        /// <param name="selector"></param>
        /// <param name="queruData"></param>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // Builds the chart's horizontal-axis options from the query's dlistfield. Only
            // etypeid, ptypeid and btypeid produce items; any other entry is ignored. For example,
            // entries "etypeid" and "colorid" give the single item 经手人 keyed etypeid.
            HashObjectList listItems = new HashObjectList();
            // Removes every occurrence of the T_PTYPE.PTYPECATEGORY text before splitting. The
            // Replace is case-sensitive, while the comparisons below are lowercased.
            string dlistfield = queruData.GetValue<string>("dlistfield","").Replace(T_PTYPE.PTYPECATEGORY,"");
            // Empty entries are dropped, so leftover commas from the removal produce no items.
            string[] dlistfieldArray = dlistfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in dlistfieldArray)
            {
                if (item.ToLower().Equals("etypeid"))
                {
                    listItems.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "经手人", "etypeid", "efullname" }));
                }
                else if (item.ToLower().Equals("ptypeid"))
                {
                    listItems.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
                }
                else if (item.ToLower().Equals("btypeid"))
                {
                    listItems.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "客户", "btypeid", "bfullname" }));
                }
            }
            selector.DataSource = listItems;
            // Selects the first option when there is one, and -1 when no recognised field was
            // chosen.
            selector.SelectedIndex = listItems.Count > 0 ? 0 : -1;
        }


        /// <summary>
        /// 初始化查询控件竖坐标
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="queruData"></param>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Builds the vertical-axis choices, one row for each ddistdetailfield entry. Each
            // row's text is the caption mapped from the QTY or TOTAL key, and every row starts
            // unchecked.
            IHashObject captions = new HashObject();
            captions.Add(new string[] { T_PTYPEFORSALE.QTY, T_PTYPEFORSALE.TOTAL }, new object[] { "数量", "价税合计" });
            HashObjectList listItems = new HashObjectList();
            string ddistdetailfield = queruData.GetValue<string>("ddistdetailfield", "");
            string[] ddistdetailfieldArray = ddistdetailfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in ddistdetailfieldArray)
            {
                listItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { captions.GetValue<string>(item), item, false }));
            }
            grid.DataSource = listItems;
            // The row count equals the number of choices, or 0 when none were chosen.
            grid.DefaultRowCount = listItems.Count > 0 ? listItems.Count : 0;
        }


        /// <summary>
        /// 设置表格厂展示前
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="queryParams"></param>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();

            //必须【显示列】--数量、价税合计
            string mustVisibleFields = T_PTYPEFORSALE.QTY + "," + T_PTYPEFORSALE.TOTAL;

            //横坐标（机构、经手人、商品等）
            mustVisibleFields = queryParams.GetValue<string>("dlistfield", "") + "," + mustVisibleFields;
            // Wraps the list in commas so each field can be matched whole. For example, dlistfield
            // "btypeid,ptypeid" gives ",btypeid,ptypeid,qty,total,". An empty dlistfield gives
            // ",,qty,total,", which still matches the measures.
            mustVisibleFields = "," + mustVisibleFields + ",";

            // Each column is shown or hidden once below. The product-category rule can then show a
            // category column again, but it never hides one.
            foreach (Column column in grid.Columns)
            {
                // Every number column, visible or not, is set to show zero values as empty.
                if (column is XWNumberColumn) (column as XWNumberColumn).DisplayEmptyForZero = true;
                if (column.Parent == null)
                {
                    // A top-level column is matched on its trimmed, lowercased DataField.
                    if (column.DataField != null && mustVisibleFields.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1)
                    {
                        ColumnDisplay(grid, column);
                    }
                    else ColumnHide(grid, column);
                }
                else
                {
                    if (!string.IsNullOrEmpty(column.DataField))
                    {
                        string[] arr1 = column.DataField.Split(new char[] { '_' });
                        // A child column is matched on the last underscore-separated part of its
                        // DataField, without lowercasing. For example, a field ending in "_qty"
                        // matches ",qty,".
                        if (mustVisibleFields.IndexOf("," + arr1[arr1.Length - 1] + ",") >= 0)
                        {
                            ColumnDisplay(grid, column);
                        }
                        else
                        {
                            ColumnHide(grid, column);
                        }
                    }
                }
                // Applies only when the must-visible list contains the product-category key. The
                // category list is read from the query again for each column.
                if (mustVisibleFields.IndexOf(T_PTYPE.PTYPECATEGORY) != -1)
                {
                    string[] ptypecategorys = queryParams.GetValue<string>(T_PTYPE.PTYPECATEGORY, "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Only eight-character fields containing "ptypeid", such as ptypeid1 to
                    // ptypeid3, are checked. The digit at index 7 is the category level.
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        // An empty category choice counts as one level. For example, categories
                        // "1,2" give a count of 2, so ptypeid1 and ptypeid2 are shown and ptypeid3
                        // keeps the hidden state set above.
                        int ptypecategorycount = ptypecategorys.Length == 0 ? 1 : ptypecategorys.Length;
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= ptypecategorycount) ColumnDisplay(grid, column);
                    }
                }
            }
            // Stored for Grid_AfterDataBind, which filters the measure columns after the data is
            // bound.
            _queryParams = queryParams;
        }

        /// <summary>
        /// Top-level base-info columns are recorded through ChangeRptGridColumnVisibleState and
        /// added to the grid's visible list. Other top-level columns have IsVisible and the grid's
        /// common visibility switched on. Child columns only get DesignVisible.
        /// </summary>
        private void ColumnDisplay(Galbenia.Windows.Controls.XWGrid grid, Column column)
        {
            //多表头报表列显示
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    // Repeats the zero-as-empty setting for number columns made visible through
                    // this path.
                    if (column is XWNumberColumn) (column as XWNumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else column.DesignVisible = true;
        }

        /// <summary>
        /// Mirrors ColumnDisplay. Hiding a base-info column only records the state and does not
        /// remove it from the visible list, because SetRptGridBeforeRefresh has already cleared
        /// that list.
        /// </summary>
        private void ColumnHide(Galbenia.Windows.Controls.XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn) ChangeRptGridColumnVisibleState(column.DataField, false);
                else
                {
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
            else column.DesignVisible = false;
        }

        /// <summary>
        /// Checks the query before it runs. The date range is checked only when both date controls
        /// exist, and the start date may not be later than the end date. At least one non-assist
        /// field must be checked in the dlistfield grid. Both failures go to UIUtils.CheckError
        /// with a message; if it does not stop the check, the method returns true.
        /// </summary>
        protected override bool ValidationQueryValue(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            if (queryControlDict.ContainsKey(T_RPTBILL.BILLDATE_S) && queryControlDict.ContainsKey(T_RPTBILL.BILLDATE_E))
            {
                DateEdit s_date = queryControlDict[T_RPTBILL.BILLDATE_S] as DateEdit;
                DateEdit e_date = queryControlDict[T_RPTBILL.BILLDATE_E] as DateEdit;
                UIUtils.CheckError(Convert.ToDateTime(s_date.Value) > Convert.ToDateTime(e_date.Value),
                                                   string.Format("{0}不能大于{1}", s_date.Label.Trim(), e_date.Label.Trim()));
            }
            // Reads the rows of the dlistfield configuration grid. Only rows whose "checked" value
            // is true contribute their lowercased "value".
            IList dlistfieldSaveData = ((DataGrid)(object)queryControlDict["dlistfield"]).SaveData();
            string captions = "";
            string columnNames = "";
            foreach (HashObject item in dlistfieldSaveData)
            {
                if ((bool)item["checked"])
                {
                    captions += item["text"].ToString() + ",";
                    columnNames += item["value"].ToString().ToLower() + ",";
                }
            }
            // Removes every assist name and then every comma, so only non-assist fields can leave
            // text behind. For example, "assist1,assist3," becomes "" and the check fails, while
            // "ptypeid1,assist2," becomes "ptypeid1" and passes.
            columnNames = columnNames.Replace("assist1", "");
            columnNames = columnNames.Replace("assist2", "");
            columnNames = columnNames.Replace("assist3", "");
            columnNames = columnNames.Replace("assist4", "");
            columnNames = columnNames.Replace("assist5", "");
            columnNames = columnNames.Replace("assist6", "");
            columnNames = columnNames.Replace("assist7", "");
            columnNames = columnNames.Replace("assist8", "");
            columnNames = columnNames.Replace(",", "");
            UIUtils.CheckError(columnNames == "", "【表格配置】选项卡中的【配置列】至少包含[机构]、[商品类别]、[商品]、[颜色]、[尺码]中任意一项!");
            return true;
        }

        /// <summary>
        /// 初始化查询控件后触发的执行操作
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Kept for QuerySchema_Change and TextChanged, which run later from control events.
            _queryControlDict = queryControlDict;
            _queryCheckBoxDict = queryCheckBoxDict;
            //查询方案控件
            (base.Form.ChildForms[0].GetControl<DropDownEdit>("QuerySchema") as DropDownEdit).Change += QuerySchema_Change;

            ((queryControlDict["branchid"] as XWSelectorEdit).Selector as ReportSelector).SetParamsBeforeBegin = SelectorSetParams;
            // The distribution measures default to both quantity and the tax-inclusive total.
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            ddistdetailfield.Value = new object[] { T_PTYPEFORSALE.QTY, T_PTYPEFORSALE.TOTAL };
            DataGrid dlistfield = queryControlDict["dlistfield"] as DataGrid;
            // Marks every configuration row whose value contains the product-category key as
            // checked.
            IList ds = dlistfield.SaveData();
            foreach (IHashObject it in ds)
            {
                if (it.GetValue<string>("value", "").ToLower().Contains(T_PTYPE.PTYPECATEGORY))
                {
                    it["checked"] = true;
                }
            }
            CheckBoxList opid1 = queryControlDict["opid1"] as CheckBoxList;
            // Both operation lists are loaded from the service. A null value makes
            // SetCboValueAndChecked select every option.
            IList saleOpList = base.Service.GetOpList(1);
            SetCboValueAndChecked(opid1, saleOpList, null);

            CheckBoxList opid3 = queryControlDict["opid3"] as CheckBoxList;
            IList gainOpList = base.Service.GetOpList(3);
            SetCboValueAndChecked(opid3, gainOpList, null);

            CheckBoxList vchtypeid = queryControlDict["vchtypeid"] as CheckBoxList;

            IList vchtypeids = new HashObjectList();
            // When IsJmOperator is true the document-type list has two options. Otherwise a third
            // option, 加盟商配货, is added, the same split TextChanged makes on branch mode "1".
            if (AppUtils.IsJmOperator)
            {
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "批发", "11-24-45" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "零售", "12-100" }));
            }
            else
            {
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "批发", "11-24-45" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "零售", "12-100" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "加盟商配货", "222-224" }));
            }
            SetCboValueAndChecked(vchtypeid, vchtypeids, null);

            CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            // Category level 1 is the default, which matches Grid_Loaded showing only ptypeid1.
            ptypecategory.Value = new object[] { "1" };

            CheckBox containsstop = queryControlDict["containsstop"] as CheckBox;
            containsstop.IsChecked = true;
            // These query conditions start enabled.
            queryCheckBoxDict["branchid"].IsChecked = true;
            queryCheckBoxDict["opid1"].IsChecked = true;
            queryCheckBoxDict["opid3"].IsChecked = true;
            queryCheckBoxDict["vchtypeid"].IsChecked = true;
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;

            XWSelectorEdit branchid = queryControlDict["branchid"] as XWSelectorEdit;
            RadioButtonList branchmode = queryControlDict["branchmode"] as RadioButtonList;
            // When IsJmOperator is true, the branch is fixed to the operator's own branch and the
            // branch mode is set to index 1, and both controls are locked. Otherwise the handler
            // selector is restricted to typeid values other than '00000', and the branch and
            // branch-mode controls get change handlers.
            if (AppUtils.IsJmOperator)
            {
                branchid.Value = AppUtils.branchid;
                branchid.Text = AppUtils.branchname;
                branchid.IsEnabled = false;
                branchmode.SelectedIndex = 1;
                branchmode.IsEnabled = false;
            }
            else
            {
                SelectorUtils.SetSelectorSqlForWhere(queryControlDict["etypeid"] as XWSelectorEdit, " AND typeid <> '00000' ");
                // Changing the branch text reloads the linked operation and document-type lists
                // through TextChanged.
                branchid.TextChanged += new EventHandler(xwEditbranch_TextChanged);
                branchmode.Change += delegate(object sender, EventArgs e)
                    {
                        string branchmodevalue = (sender as RadioButtonList).Value.ToString();
                        branchmodevalue = branchmodevalue == null ? "0" : branchmodevalue;
                        XWSelectorEdit xbranchid = queryControlDict["branchid"] as XWSelectorEdit;
                        XWSelectorEdit xktypeid = queryControlDict["ktypeid"] as XWSelectorEdit;
                        XWSelectorEdit xetypeid = queryControlDict["etypeid"] as XWSelectorEdit;
                        // Branch mode "0" sets the branch selector's selecttype to "15" and any
                        // other mode sets "16", with multi-select "M" in both cases. SetSetParams
                        // uses the same mapping.
                        if (branchmodevalue.Equals("0"))
                        {
                            xbranchid.SelectorPageParams["selecttype"] = "15";
                            xbranchid.SelectorPageParams["singelmore"] = "M";
                        }
                        else
                        {
                            xbranchid.SelectorPageParams["selecttype"] = "16";
                            xbranchid.SelectorPageParams["singelmore"] = "M";
                        }
                        // A mode change clears the branch, warehouse and handler selections. The
                        // branch condition stays enabled and the other two are disabled.
                        xbranchid.Text = null;
                        xbranchid.Value = null;
                        xktypeid.Text = null;
                        xktypeid.Value = null;
                        xetypeid.Text = null;
                        xetypeid.Value = null;
                        queryCheckBoxDict["branchid"].IsChecked = true;
                        queryCheckBoxDict["ktypeid"].IsChecked = false;
                        queryCheckBoxDict["etypeid"].IsChecked = false;
                    };
            }
        }

        /// <summary>
        /// 机构变化时客户和经手人也跟着变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void xwEditbranch_TextChanged(object sender, EventArgs e)
        {
            // Hands branch text changes to the shared TextChanged handler.
            TextChanged(sender, e);
        }


        /// <summary>
        /// Written by SetRptGridBeforeRefresh and read by Grid_AfterDataBind, which does nothing
        /// while this is null.
        /// </summary>
        public HashObject _queryParams = null;
        /// <summary>
        /// Both dictionaries are null until QueryItemExtHandler runs; the schema and branch
        /// handlers index them.
        /// </summary>
        private Dictionary<string, Control> _queryControlDict = null;
        private Dictionary<string, CheckBox> _queryCheckBoxDict = null;
        /// <summary>
        /// Schema id passed to GetSaleTypeCheckStatus when saved check states are restored.
        /// </summary>
        private string QuerySchemaId = string.Empty;
        /// <summary>
        /// Starts far in the past, so the one-second window in TextChanged stays closed until
        /// QuerySchema_Change sets the current time.
        /// </summary>
        private DateTime _qsCheckTime = Convert.ToDateTime("1900-12-31");

        /// <summary>
        /// 加载查询方案后，触发数据改变机构控件来相应选中其他控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void QuerySchema_Change(object sender, EventArgs e)
        {
            // Opens TextChanged's restore window by stamping the current time and recording the
            // chosen schema id. It then reruns TextChanged with the branch control as sender so
            // the linked lists follow the branch the schema loaded.
            XWSelectorEdit xwEditbranch = _queryControlDict["branchid"] as XWSelectorEdit;
            _qsCheckTime = DateTime.Now;
            QuerySchemaId = (sender as DropDownEdit).Value.ToString();
            TextChanged(xwEditbranch, e);
        }

        /// <summary>
        /// 机构、查询方案变化都触发此函数来设置联动下拉列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TextChanged(object sender, EventArgs e)
        {
            // Reloads the operation and document-type lists for the branch value. An empty or null
            // value gives "" and returns before anything changes.
            string branchids = Convert.ToString((sender as XWSelectorEdit).Value);
            string branchtexts = Convert.ToString((sender as XWSelectorEdit).Text);
            string[] branchidArray = branchids.Split(',');

            if (string.IsNullOrEmpty(branchids)) return;
            CheckBoxList opid1 = _queryControlDict["opid1"] as CheckBoxList;
            // Operation options are loaded only for a single branch id that starts with "00004".
            // Several ids or any other prefix give null, and SetCboValueAndChecked then clears the
            // list's data source.
            IList opid1s = (branchidArray.Length > 1 || !branchids.StartsWith("00004")) ? null : base.Service.GetOpListOfBranchId(1, branchidArray[0]);
            // The first call binds the list and selects every option. The second call near the end
            // may replace that selection with the schema's saved values.
            SetCboValueAndChecked(opid1, opid1s, null);
            CheckBoxList opid3 = _queryControlDict["opid3"] as CheckBoxList;
            IList opid3s = (branchidArray.Length > 1 || !branchids.StartsWith("00004")) ? null : base.Service.GetOpListOfBranchId(3, branchidArray[0]);
            SetCboValueAndChecked(opid3, opid3s, null);
            CheckBoxList vchtypeid = _queryControlDict["vchtypeid"] as CheckBoxList;
            IList vchtypeids = new HashObjectList();
            // Branch mode "1" leaves out the third document-type option, the same split
            // QueryItemExtHandler makes for IsJmOperator.
            string branchmodevalue = ((_queryControlDict["branchmode"] as RadioButtonList).Value).ToString() ?? "0";
            if (branchmodevalue.Equals("1"))
            {
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "批发", "11-24-45" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "零售", "12-100" }));
            }
            else
            {
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "批发", "11-24-45" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "零售", "12-100" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new string[] { "加盟商配货", "222-224" }));
            }

            object[] opid1value = null; object[] opid3value = null; object[] vchtypeidsvalue = null;
            //机制改机构选择单据类型的选中且支持前端无刷新样式
            if (_qsCheckTime.AddSeconds(1) > DateTime.Now)
            {
                opid1value = new object[] { "~!@#" };
                opid3value = new object[] { "~!@#" };
                vchtypeidsvalue = new object[] { "~!@#" };
                IList getSaleTypeCheckStatus = base.Service.GetSaleTypeCheckStatus(QuerySchemaId);
                foreach (HashObject item in getSaleTypeCheckStatus)
                {
                    string fieldname = item.GetValue<string>("fieldname");
                    string queryfieldvalue = item.GetValue<string>("queryfieldvalue");
                    // Each saved row is matched to a list by the control's Name, and its
                    // comma-separated value becomes that list's selection.
                    if (opid1.Name.Equals(fieldname)) opid1value = queryfieldvalue.Split(',');
                    else if (opid3.Name.Equals(fieldname)) opid3value = queryfieldvalue.Split(',');
                    else if (vchtypeid.Name.Equals(fieldname)) vchtypeidsvalue = queryfieldvalue.Split(',');
                }
            }
            SetCboValueAndChecked(opid1, opid1s, opid1value);
            SetCboValueAndChecked(opid3, opid3s, opid3value);
            SetCboValueAndChecked(vchtypeid, vchtypeids, vchtypeidsvalue);
            // The three conditions are enabled again after every reload.
            _queryCheckBoxDict["opid1"].IsChecked = true;
            _queryCheckBoxDict["opid3"].IsChecked = true;
            _queryCheckBoxDict["vchtypeid"].IsChecked = true;
        }

        /// <summary>
        /// Binds a CheckBoxList to items that have "text" and "value" keys and sets its selection.
        /// A null or empty source only clears the data source and leaves Value untouched. If the
        /// first item lacks either key, the method returns without binding.
        /// </summary>
        protected void SetCboValueAndChecked(CheckBoxList cboObj, IList dataSource, object[] value)
        {
            if (dataSource == null || dataSource.Count == 0) cboObj.DataSource = null;
            else
            {
                if (dataSource != null && dataSource.Count > 0)
                {
                    IHashObject dataItem = dataSource[0] as HashObject;
                    if (!(dataItem.ContainsKey("text") && dataItem.ContainsKey("value"))) return;
                    cboObj.DataSource = dataSource;
                    cboObj.DataTextField = "text";
                    cboObj.DataValueField = "value";
                }
                // A null value selects every item. For example, three items give a Value array
                // holding all three of their "value" strings.
                if (value == null)
                {
                    object[] curValue = new object[dataSource.Count];
                    for (int i = 0; i < dataSource.Count; i++) curValue[i] = (dataSource[i] as IHashObject).GetValue<string>("value");
                    cboObj.Value = curValue;
                }
                else cboObj.Value = value;
            }
        }

        /// <summary>
        /// 机构控件 带 参数生成之前调用此方法之前改变参数中有关值
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            SetSetParams(sender as XWSelectorEdit);
            return true;
        }

        /// <summary>
        /// Reads the branch mode from the first child form. Only a control named "branchid" is
        /// handled: mode "0" sets selecttype "15" and any other mode sets "16", with "M" in both
        /// cases.
        /// </summary>
        private void SetSetParams(XWSelectorEdit control)
        {
            RadioButtonList branchmode = base.Form.ChildForms[0].FindControl<RadioButtonList>("branchmode");
            string branchmodevalue = (branchmode.Value).ToString();
            switch (control.Name)
            {
                case "branchid":
                    if (branchmodevalue.Equals("0"))
                    {
                        control.SelectorPageParams["singelmore"] = "M";
                        control.SelectorPageParams["selecttype"] = "15";
                    }
                    else
                    {
                        control.SelectorPageParams["singelmore"] = "M";
                        control.SelectorPageParams["selecttype"] = "16";
                    }
                    break;
            }
        }
    }
    #endregion
}
