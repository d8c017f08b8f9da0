/*
 * Drives a retail comparison report that sets previous-period, current-period and contrast
 * quantities and amounts side by side per branch, supplier, product category, product, color and
 * size. The overrides fill the query form with defaults, check the entered dates, and define the
 * grid's columns and the chart's axis choices. Before each refresh they show only the grouping
 * columns named in the query's comma-separated dlistfield value, plus the fixed measure columns.
 * The same dlistfield string also feeds the chart X selector. A BeforeDataBind handler, hooked in
 * Initialize, switches cell merging on or off for each data load.
 */
namespace CarpaClient.Report
{
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using CarpaClient.SysUtils;
    using DalreMex.Base;
    using DalreMex.SysUtils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

    /// <summary>
    /// Hooks into ReportTemplateAction through overrides. The query keys used here (dlistfield,
    /// ptypecategory, salepriceid, branchid and the four date fields) must exist in the query form,
    /// because the dictionaries are indexed directly.
    /// </summary>
    public class RetailContrastAanlyseAction : ReportTemplateAction
    {
        /// <summary>
        /// Runs base.Initialize first, then adds its own settings to members the base exposes.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Seven base-info columns are registered with false, so they start hidden.
            // SetRptGridBeforeRefresh later calls ChangeRptGridColumnVisibleState with true for
            // those the query names. The branch column (branchid) is not registered here.
            base.RptGridColInitVisibleStateRegister.Add("btypeid", false);
            base.RptGridColInitVisibleStateRegister.Add("ptypeid1", false);
            base.RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            base.RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            base.RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            base.RptGridColInitVisibleStateRegister.Add("colorid", false);
            base.RptGridColInitVisibleStateRegister.Add("sizeid", false);
            ((DataGrid) this.Grid).BeforeDataBind += new EventHandler(this.Grid_BeforeDataBind);
            IHashObject obj2 = ((GamlContext) base.ServerContext)["ReportPowerList"] as IHashObject;
        }

        /// <summary>
        /// Each data bind recounts the rows, so merge settings follow the latest result rather than
        /// an earlier one.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // The data source is cast to ICollection only to read its row count.
            int num = ((ICollection) ((DataGrid) this.Grid).DataSource).Count;
            foreach (Column column in ((DataGrid) this.Grid).Columns)
            {
                // Only visible columns whose name contains "$" can merge, and only when there is
                // at least one row. Every other column has AutoMerge cleared, so a setting left
                // over from an earlier bind never remains.
                if (column.IsVisible && column.ColumnName.Contains("$"))
                {
                    if (num != 0)
                    {
                        column.AutoMerge = true;
                    }
                    else
                    {
                        column.AutoMerge = false;
                    }
                }
                else
                {
                    column.AutoMerge = false;
                }
            }
            ((DataGrid) this.Grid).DefaultRowCount = (num == 0) ? 0 : num;
        }

        /// <summary>
        /// Builds the chart X-axis choices from the grouping fields chosen in the query. Only
        /// branchid, btypeid and ptypeid qualify, and they appear in the order they have in
        /// dlistfield.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            IHashObject obj2 = new HashObject();
            // Maps each allowed grouping key to its caption: branch, supplier, product.
            obj2.Add(new string[] { "branchid", "btypeid", "ptypeid" }, new object[] { "机构", "供应商", "商品" });
            HashObjectList list = new HashObjectList();
            // Removing "ptypecategory" can leave an empty gap. For example,
            // "branchid,ptypecategory,ptypeid" becomes "branchid,,ptypeid". RemoveEmptyEntries
            // then drops the gap, giving branchid and ptypeid.
            string str = queruData.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            foreach (string str2 in str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (obj2.ContainsKey(str2))
                {
                    // The branch name field does not follow the one-letter pattern used below, so
                    // branchid is mapped explicitly to bcfullname, the name field of the bctype
                    // column.
                    if (str2 == "branchid")
                    {
                        list.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { obj2.GetValue<string>(str2), str2, "bcfullname" }));
                        continue;
                    }
                    // The show field is built from the key's first letter plus "fullname". btypeid
                    // gives bfullname and ptypeid gives pfullname, matching the DisplayFields in
                    // InitRptGridColumns.
                    list.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { obj2.GetValue<string>(str2), str2, AppUtils.Left(str2, 1) + "fullname" }));
                }
            }
            selector.DataSource = list;
            // With no qualifying grouping field the list is empty and nothing is selected (-1).
            // Otherwise the first entry is selected.
            selector.SelectedIndex = (list.Count > 0) ? 0 : -1;
        }

        /// <summary>
        /// Lists the ten measures that can be plotted on the Y axis, all unchecked at first. Each
        /// key equals a DataField of a number column in InitRptGridColumns.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            HashObjectList list = new HashObjectList();
            // Previous-period measures: retail quantity, retail return quantity, quantity total
            // and reference amount.
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "上期零售数量", "beforesaleqty", false }));
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "上期零售退货数量", "beforereturnqty", false }));
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "上期数量合计", "beforetotalqty", false }));
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "上期参考金额", "beforetotal", false }));
            // Current-period measures use the same four, with the "current" prefix.
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "本期零售数量", "currentsaleqty", false }));
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "本期零售退货数量", "currentreturnqty", false }));
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "本期数量合计", "currenttotalqty", false }));
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "本期参考金额", "currenttotal", false }));
            // The two contrast measures offered are the quantity increase and the amount increase.
            // The percentage columns are not offered.
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "对比增长量", "increaseqty", false }));
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "对比增长金额", "increasetotal", false }));
            ((DataGrid) grid).DataSource = list;
            ((DataGrid) grid).DefaultRowCount = (list.Count > 0) ? list.Count : 0;
        }

        /// <summary>
        /// Defines the full column set. It has eight base-info columns for the grouping dimensions,
        /// eight hidden assist text columns, three grouped header columns with four measures each,
        /// and two rank columns.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<TorvoDexColumnBase> list = new List<TorvoDexColumnBase> {
                new TorvoDexColumnBase {
                    // For base-info columns, TypeName selects the lookup type, DataField holds the
                    // id, and DisplayFields/DisplayCaptions list the code and name shown.
                    // ColumnName differs from DataField for the branch ("bctype") and product
                    // ("ptype") columns.
                    TypeName = "btype",
                    DataField = "btypeid",
                    DisplayFields = "busercode,bfullname",
                    DisplayCaptions = "主供应商编号,主供应商名称",
                    ColumnName = "btypeid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase {
                    TypeName = "bctype",
                    DataField = "branchid",
                    DisplayFields = "bcusercode,bcfullname",
                    DisplayCaptions = "机构编号,机构全名",
                    ColumnName = "bctype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase {
                    TypeName = "ptype",
                    DataField = "ptypeid1",
                    DisplayCaptions = "商品类别1编号,商品类别1名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid1",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase {
                    TypeName = "ptype",
                    DataField = "ptypeid2",
                    DisplayCaptions = "商品类别2编号,商品类别2名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid2",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase {
                    TypeName = "ptype",
                    DataField = "ptypeid3",
                    DisplayCaptions = "商品类别3编号,商品类别3名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid3",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase {
                    TypeName = "ptype",
                    DataField = "ptypeid",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase {
                    TypeName = "pctype",
                    DataField = "colorid",
                    DisplayFields = "pcusercode,pcfullname",
                    ColumnName = "colorid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase {
                    TypeName = "pstype",
                    DataField = "sizeid",
                    DisplayFields = "psusercode,psfullname",
                    ColumnName = "sizeid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase {
                    DataField = "assist1",
                    ColumnName = "assist1",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase {
                    DataField = "assist2",
                    ColumnName = "assist2",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase {
                    DataField = "assist3",
                    ColumnName = "assist3",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase {
                    DataField = "assist4",
                    ColumnName = "assist4",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase {
                    DataField = "assist5",
                    ColumnName = "assist5",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase {
                    DataField = "assist6",
                    ColumnName = "assist6",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase {
                    DataField = "assist7",
                    ColumnName = "assist7",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase {
                    DataField = "assist8",
                    ColumnName = "assist8",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase {
                    Caption = "上    期",
                    ColumnName = "before",
                    IsVisible = true,
                    ColumnType = typeof(Column).ToString(),
                    Children = new List<TorvoDexColumnBase> { 
                        new TorvoDexColumnBase {
                            // Quantity measures use the quantity rounding mode and "qty" type. The
                            // amount measures below use the total rounding mode and "total" type.
                            Caption = "零售数量",
                            DataField = "beforesaleqty",
                            TypeName = "qty",
                            RoundMode = DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(XWNumberColumn).ToString()
                        }, new TorvoDexColumnBase { Caption = "零售退货数量", DataField = "beforereturnqty", TypeName = "qty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }, new TorvoDexColumnBase { Caption = "数量合计", DataField = "beforetotalqty", TypeName = "qty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }, new TorvoDexColumnBase { Caption = "参考金额", DataField = "beforetotal", TypeName = "total", RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }
                     }
                },
                new TorvoDexColumnBase {
                    Caption = "本    期",
                    ColumnName = "current",
                    IsVisible = true,
                    ColumnType = typeof(Column).ToString(),
                    Children = new List<TorvoDexColumnBase> { 
                        new TorvoDexColumnBase {
                            // Mirrors the previous-period children with the "current" prefix. The
                            // keys match the Y-selector entries and the field list in
                            // SetRptGridBeforeRefresh.
                            Caption = "零售数量",
                            DataField = "currentsaleqty",
                            TypeName = "qty",
                            RoundMode = DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(XWNumberColumn).ToString()
                        }, new TorvoDexColumnBase { Caption = "零售退货数量", DataField = "currentreturnqty", TypeName = "qty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }, new TorvoDexColumnBase { Caption = "数量合计", DataField = "currenttotalqty", TypeName = "qty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }, new TorvoDexColumnBase { Caption = "参考金额", DataField = "currenttotal", TypeName = "total", RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }
                     }
                },
                new TorvoDexColumnBase {
                    Caption = "对    比",
                    ColumnName = "contrast",
                    IsVisible = true,
                    ColumnType = typeof(Column).ToString(),
                    Children = new List<TorvoDexColumnBase> { 
                        new TorvoDexColumnBase {
                            // The two percentage children set DecimalScale to 2 and use quantity
                            // rounding, even for the amount percentage.
                            Caption = "增长量",
                            DataField = "increaseqty",
                            TypeName = "qty",
                            RoundMode = DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(XWNumberColumn).ToString()
                        }, new TorvoDexColumnBase { Caption = "增长率(%)", DecimalScale = 2, DataField = "qtypercent", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }, new TorvoDexColumnBase { Caption = "金额增长", DataField = "increasetotal", TypeName = "total", RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }, new TorvoDexColumnBase { Caption = "金额增长率(%)", DecimalScale = 2, DataField = "totalpercent", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }
                     }
                },
                new TorvoDexColumnBase {
                    Caption = "前期排名",
                    DataField = "beforerank",
                    TypeName = "total",
                    RoundMode = DataDigits.Digits_TotalRound,
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase {
                    Caption = "本期排名",
                    DataField = "currentrank",
                    TypeName = "total",
                    RoundMode = DataDigits.Digits_TotalRound,
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                }
             };
            // The column list is appended first. AddPtypeAssists then runs on the grid that
            // already holds these columns.
            FzDrpGridUtils.AppendColumnByUser(grid, list);
            this.AddPtypeAssists(grid);
        }

        /// <summary>
        /// Sets the query form's defaults. These are: the branch grouping checked, previous-month
        /// dates, a price list with a bill-price entry first, branch selection rules by operator
        /// type, and several option boxes checked.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Holds only the branchid key, so only rows of the dlistfield list whose value is
            // "branchid" get marked checked.
            IHashObject obj2 = new HashObject(new string[] { "branchid" }, new object[] { "" });
            DataGrid grid = queryControlDict["dlistfield"] as DataGrid;
            // The rows are read back through SaveData, and the checked flag is set on the objects
            // it returns.
            IList list = grid.SaveData();
            foreach (IHashObject obj3 in list)
            {
                if (obj2.ContainsKey(obj3.GetValue<string>("value", "")))
                {
                    obj3["checked"] = true;
                }
            }
            DateEdit edit = queryControlDict["checktime_s"] as DateEdit;
            // Start date is the 1st of the previous month, built from that month's year and month.
            // For example, on the 15th of a month it becomes the 1st of the month before.
            edit.Text = DateTime.Now.AddMonths(-1).ToString("yyyy") + "-" + DateTime.Now.AddMonths(-1).ToString("MM") + "-01";
            edit.Value = DateTime.Now.AddMonths(-1).ToString("yyyy") + "-" + DateTime.Now.AddMonths(-1).ToString("MM") + "-01";
            DateEdit edit2 = queryControlDict["checktime_e"] as DateEdit;
            // End date is today shifted back one month. AddMonths clamps to the month's last day,
            // so on the 31st after a 30-day month it gives the 30th.
            edit2.Text = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
            edit2.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
            DateEdit edit3 = queryControlDict["billdate_s"] as DateEdit;
            DateEdit edit4 = queryControlDict["billdate_e"] as DateEdit;
            DropDownEdit edit5 = queryControlDict["salepriceid"] as DropDownEdit;
            // The service's price list gets a "bill price" entry (value DJJG) inserted at index 0.
            // Selecting index 0 therefore makes it the default.
            IList items = base.Service.GetPrice_RSB();
            items.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "单据价格", "DJJG" }));
            edit5.DataSource = items;
            if (edit5.DataSource != null)
            {
                edit5.SelectedIndex = 0;
            }
            XWSelectorEdit edit6 = queryControlDict["branchid"] as XWSelectorEdit;
            // For operators where AppUtils.IsJmOperator is true, the branch is fixed to the user's
            // own branch and the selector is disabled. Otherwise the branch stays selectable. The
            // two Tag strings differ only in the SELECTTYPE value.
            if (AppUtils.IsJmOperator)
            {
                edit6.Tag = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=ktypeid";
                edit6.Value = AppUtils.branchid;
                edit6.Text = AppUtils.branchname;
                edit6.IsEnabled = false;
            }
            else
            {
                edit6.Tag = "SELECTTYPE=31|ISQUICKQUERY=1|CLEARCONTROL=ktypeid";
            }
            // Ticks the branch and price checkboxes so those query conditions are on by default.
            queryCheckBoxDict["branchid"].IsChecked = true;
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            (queryControlDict["containsstop"] as CheckBox).IsChecked = true;
            (queryControlDict["ptypecategory"] as CheckBoxList).Value = new object[] { "1" };
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
        }

        /// <summary>
        /// Returns a fixed name, spelled the same as the class, which the base template reads
        /// through this override.
        /// </summary>
        protected override string DataProcName
        {
            get
            {
                return "RetailContrastAanlyse";
            }
        }

        /// <summary>
        /// Decides column visibility for the coming refresh from the query parameters. Grouping
        /// columns show only if listed in dlistfield, while all measure and rank fields are always
        /// in the match list.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // Every measure field ends with a comma, so after concatenation each name sits between
            // commas. Matching ",name," then avoids partial hits, such as "beforetotal" inside
            // "beforetotalqty".
            string str = "beforesaleqty,beforereturnqty,beforetotalqty,currentsaleqty,currentreturnqty,currenttotalqty,increaseqty,";
            str = str + "beforetotal,currenttotal,increasetotal,beforerank,currentrank,";
            str = str + "qtypercent,totalpercent,";
            (grid as DrpGrid).ClearVisibleColumns();
            string str2 = queryParams.GetValue<string>("dlistfield", "");
            // A separating comma is added only when dlistfield is non-empty. "branchid,ptypeid"
            // yields ",branchid,ptypeid,beforesaleqty,...,totalpercent,", while an empty value
            // yields ",beforesaleqty,...,totalpercent,".
            string str3 = string.IsNullOrEmpty(str2) ? "" : ",";
            str2 = string.Format(",{0}{1}disArray", str2, str3);
            str2 = str2.Replace("disArray", str);
            foreach (Column column in ((DataGrid) grid).Columns)
            {
                // DataField is lowercased and trimmed before matching, so case differences do not
                // matter. Columns without a DataField never match.
                if ((column.DataField != null) && (str2.IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >= 0))
                {
                    // Base-info columns are switched through the visibility register and
                    // AddVisibleColumn. Plain columns set IsVisible and SetCommonColumnVisible
                    // instead.
                    if (column is XWBaseInfoColumn)
                    {
                        this.ChangeRptGridColumnVisibleState(column.DataField, true);
                        (grid as DrpGrid).AddVisibleColumn(column.DataField);
                    }
                    else
                    {
                        column.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                    }
                }
                else if (column is XWBaseInfoColumn)
                {
                    // An unlisted base-info column only gets its register state set to false. The
                    // grid's visible-column list was already cleared at the start.
                    this.ChangeRptGridColumnVisibleState(column.DataField, false);
                }
                else
                {
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
                // This runs for every column, after the choice above. It can therefore show
                // category columns again even when dlistfield names them only through
                // ptypecategory.
                if (str2.IndexOf("ptypecategory") != -1)
                {
                    string[] strArray = queryParams.GetValue<string>("ptypecategory", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Only ptypeid1, ptypeid2 and ptypeid3 pass. They contain "ptypeid" and are
                    // exactly eight characters long, so the plain ptypeid column (seven
                    // characters) is excluded.
                    if (((column.DataField != null) && (column.DataField.IndexOf("ptypeid") != -1)) && (column.DataField.Length == 8))
                    {
                        // The number of chosen category levels sets how many are shown, with a
                        // minimum of one when none are given.
                        int length = (strArray.Length == 0) ? 1 : strArray.Length;
                        // The eighth character is the level digit. With ptypecategory "1,2" the
                        // length is 2, so ptypeid1 and ptypeid2 are shown and ptypeid3 keeps the
                        // state set above.
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= length)
                        {
                            this.ChangeRptGridColumnVisibleState(column.DataField, true);
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the base validation, forces the price condition on, and compares the two period
        /// dates. The return value is always true, so the base method's result does not decide it.
        /// </summary>
        protected override bool ValidationQueryValue(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // The base call runs for its side effects; its boolean result is discarded.
            base.ValidationQueryValue(queryControlDict, queryCheckBoxDict);
            // Re-ticks the price checkbox here, since a user may have cleared the default set in
            // QueryItemExtHandler.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            // The date comparison is skipped when either control is missing from the form.
            if (queryControlDict.ContainsKey("billdate_s") && queryControlDict.ContainsKey("checktime_e"))
            {
                DateEdit edit = queryControlDict["billdate_s"] as DateEdit;
                DateEdit edit2 = queryControlDict["checktime_e"] as DateEdit;
                // Compares the previous period's end date (checktime_e) with the current period's
                // start date (billdate_s), after converting both with Convert.ToDateTime. The
                // result goes to UIUtils.CheckError together with the message.
                UIUtils.CheckError(Convert.ToDateTime(edit2.Value) >= Convert.ToDateTime(edit.Value), "上期截止日期不能大于等于本期开始日期");
            }
            return true;
        }
    }
}
