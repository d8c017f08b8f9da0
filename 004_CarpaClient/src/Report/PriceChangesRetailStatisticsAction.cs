/*
 * Drives a report of sales broken down by discount level (折扣档次): it declares the grid's columns,
 * sets default query choices, validates the query and decides which columns each refresh shows.
 * InitRptGridColumns defines base-info columns for branch, three category levels, product, color
 * and size, eight auxiliary text columns, and a discount group of quantity, amount and
 * gross-margin measures. SetRptGridBeforeRefresh shows the columns named in the query's dlistfield
 * plus qty, total and mle, masks margin values when the JGBQLSTJ_CBCK permission is off, and saves
 * the parameters in _queryParams. Grid_AfterDataBind reads ddistdetailfield from those saved
 * parameters to pick distributed detail columns, so it does nothing until SetRptGridBeforeRefresh
 * has stored them. The chart X and Y selectors are built from the same two lists, and the same
 * permission removes mle from the Y choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows;
using Carpa.Collections;
using System.Windows.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient.SysUtils;
using CarpaClient.Controls;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report action whose grid visibility is driven by two comma lists from the query, dlistfield
    /// for dimension columns and ddistdetailfield for measure columns.
    /// </summary>
    public class PriceChangesRetailStatisticsAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            // These data fields are registered as initially hidden before base.Initialize() runs;
            // ptypeid1 is left out of the list, so it is not marked hidden here.
            RptGridColInitVisibleStateRegister.Add("branchid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);

            RptGridColInitVisibleStateRegister.Add("assist1", false);
            RptGridColInitVisibleStateRegister.Add("assist2", false);
            RptGridColInitVisibleStateRegister.Add("assist3", false);
            RptGridColInitVisibleStateRegister.Add("assist4", false);
            RptGridColInitVisibleStateRegister.Add("assist5", false);
            RptGridColInitVisibleStateRegister.Add("assist6", false);
            RptGridColInitVisibleStateRegister.Add("assist7", false);
            RptGridColInitVisibleStateRegister.Add("assist8", false);
            base.Initialize();
            // BeforeDataBind sets merging and row count, Loaded resets the base-info columns, and
            // AfterDataBind shows the detail columns chosen in the query.
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            this.Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            this.Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);
        }

        /// <summary>
        /// Empties the visible set and re-adds only XWBaseInfoColumn columns whose lowercased
        /// DataField, wrapped in commas, occurs in the list. With ",ptypeid1," only ptypeid1
        /// qualifies; a field such as ptypeid2 never matches, because both surrounding commas must
        /// match.
        /// </summary>
        protected void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            //ptypeid1：编码显示
            string baseinfoColField = ",ptypeid1,";
            var grid = sender as DrpGrid;
            //清空默认生成的已显示列
            grid.ClearVisibleColumns();
            foreach (var column in grid.Columns)
            {
                if (column is XWBaseInfoColumn && baseinfoColField.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                {
                    grid.AddVisibleColumn(column.DataField);
                }
            }
        }

        /// <summary>
        /// Procedure name the base report uses to fetch this report's data.
        /// </summary>
        protected override string DataProcName
        {
            get
            {
                return "FZPriceChangesRetailStatistics";
            }
        }

        /// <summary>
        /// A visible column whose ColumnName contains '$' gets AutoMerge only when there are rows;
        /// with 0 rows every column has merging turned off.
        /// </summary>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            int count = Grid.DataSource.Count;
            foreach (Column column in Grid.Columns)
            {
                if ((column.IsVisible && column.ColumnName.Contains("$")) && count != 0)
                {
                    column.AutoMerge = true;
                }
                else
                {
                    column.AutoMerge = false;
                }
            }
            // Both branches yield count, so DefaultRowCount always equals the data source's row
            // count, 0 when it is empty.
            Grid.DefaultRowCount = count == 0 ? 0 : count;
        }

        /// <summary>
        /// Shows a distributing column only if the fourth '_'-separated part of its DataField
        /// occurs in the comma-wrapped ddistdetailfield. For example, "a_b_c_qty" checked against
        /// ",qty,total," gives "qty" and is shown. The part is searched without commas around it,
        /// so any substring match counts.
        /// </summary>
        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            if (_queryParams == null) return;
            string ddistdetailfield = _queryParams.GetValue<string>("ddistdetailfield", "").ToLower();
            ddistdetailfield = "," + ddistdetailfield + ",";

            (sender as DrpGrid).ClearVisibleDisColumns();
            foreach (var column in Grid.Columns)
            {
                // Columns without a DataField are left as they are; distributing columns need at
                // least four '_'-separated parts, since index 3 is read.
                if (column.DataField == null)
                { }
                else if (IsDistributingField(column.DataField))
                {
                    column.IsVisible = ddistdetailfield.IndexOf(column.DataField.Split('_')[3]) >= 0;
                    if (column.IsVisible)
                        (sender as DrpGrid).AddVisibleColumns(column.DataField, true);
                }
            }
        }

        /// <summary>
        /// Base-info columns name a lookup type and the code/name fields to display, the assist
        /// columns are plain hidden text, and the 折扣档次 group nests the three measures. The whole
        /// list is handed to FzDrpGridUtils.AppendColumnByUser with the grid, after which
        /// AddPtypeAssists runs.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            var parameterColumns = new List<TorvoDexColumnBase>()
            {
                //机构字段
                new TorvoDexColumnBase()
                {
                    TypeName="bctype",
                    DataField="branchid",
                    DisplayCaptions="机构编号,机构名称",
                    DisplayFields="bcusercode,bcfullname",
                    //固定字段，默认显示
                    ColumnName = "bctype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                //商品类别1字段
                new TorvoDexColumnBase()
                {
                    TypeName="ptype",
                    DataField="ptypeid1",
                    DisplayCaptions="商品类别1编号,商品类别1名称",
                    DisplayFields="pusercode,pfullname",
                    ColumnName = "ptypeid1",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                //商品类别2字段
                new TorvoDexColumnBase()
                {
                    TypeName="ptype",
                    DataField="ptypeid2",
                    DisplayCaptions="商品类别2编号,商品类别2名称",
                    DisplayFields="pusercode,pfullname",
                    ColumnName = "ptypeid2",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                //商品类别3字段
                new TorvoDexColumnBase()
                {
                    TypeName="ptype",
                    DataField="ptypeid3",
                    DisplayCaptions="商品类别3编号,商品类别3名称",
                    DisplayFields="pusercode,pfullname",
                    ColumnName = "ptypeid3",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                //商品字段
                new TorvoDexColumnBase()
                {
                    TypeName="ptype",
                    DataField="ptypeid",
                    DisplayFields="pusercode,pfullname",
                    ColumnName = "ptype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                //颜色
                new TorvoDexColumnBase()
                {
                    TypeName="pctype",
                    DataField="colorid",
                    DisplayFields="pcusercode,pcfullname",
                    ColumnName = "colorid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                //规格
                new TorvoDexColumnBase()
                {
                    TypeName="pstype",
                    DataField="sizeid",
                    DisplayFields="psusercode,psfullname",
                    ColumnName = "sizeid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                //辅助属性
                new TorvoDexColumnBase()
                {
                    DataField="assist1",
                    ColumnName="assist1",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    DataField="assist2",
                     ColumnName="assist2",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    DataField="assist3",
                    ColumnName="assist3",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    DataField="assist4",
                   ColumnName="assist4",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    DataField="assist5",
                    ColumnName="assist5",
                   IsVisible = false,
                   ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    DataField="assist6",
                    ColumnName="assist6",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    DataField="assist7",
                    ColumnName="assist7",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    DataField="assist8",
                    ColumnName="assist8",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    Caption = "折扣档次",
                    ColumnName = "zkd",
                    IsVisible = true,
                    ColumnType = typeof(Column).ToString(),
                    Children = new List<TorvoDexColumnBase>()
                    {
                        new TorvoDexColumnBase()
                        {
                            // These child DataFields, qty, total and mle, are always appended to
                            // the visible list in SetRptGridBeforeRefresh; quantity and money use
                            // separate rounding settings.
                            Caption  = "销售数量",
                            DataField = "qty",
                            TypeName = "qty",
                            RoundMode = DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(XWNumberColumn).ToString()
                        },
                        new TorvoDexColumnBase()
                        {
                            Caption  = "销售金额",
                            DataField = "total",
                            TypeName = "total",
                            RoundMode = DataDigits.Digits_TotalRound,
                            IsVisible = true,
                            ColumnType = typeof(XWNumberColumn).ToString()
                        },
                        new TorvoDexColumnBase()
                        {
                            Caption  = "毛利额",
                            DataField = "mle",
                            TypeName = "total",
                            RoundMode = DataDigits.Digits_TotalRound,
                            IsVisible = true,
                            ColumnType = typeof(XWNumberColumn).ToString()
                        }
                    }
                },
                
            };

            FzDrpGridUtils.AppendColumnByUser(grid, parameterColumns);
            AddPtypeAssists(grid);
        }

        /// <summary>
        /// Builds a comma-wrapped list from dlistfield plus qty,total,mle. For example, dlistfield
        /// "branchid,ptypecategory" gives ",branchid,ptypecategory,qty,total,mle,". Top-level
        /// columns match on their trimmed lowercased DataField, and child columns match on the last
        /// '_' part of it.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            string defResultVisibleDataField = "qty,total,mle";
            defResultVisibleDataField = queryParams.GetValue<string>("dlistfield", "") + ',' + defResultVisibleDataField;
            defResultVisibleDataField = ',' + defResultVisibleDataField + ',';
            // Margin visibility defaults to true and turns off only when ReportPowerList exists
            // and its JGBQLSTJ_CBCK flag is false.
            IHashObject reportPowerList = (IHashObject)ServerContext["ReportPowerList"];

            bool mleVisible = true;
            if (reportPowerList != null)
                mleVisible = reportPowerList.GetValue<bool>("JGBQLSTJ_CBCK", true);

            foreach (var column in grid.Columns)
            {
                if (column is XWNumberColumn)
                    (column as XWNumberColumn).DisplayEmptyForZero = true;
                // A top-level column whose DataField is null always goes to ColumnHide.
                if (column.Parent == null)//主列
                {
                    //如果datafield为空，则需要检查其子列的datafield，因为主列可能隐藏，子列未隐藏
                    if (column.DataField != null && defResultVisibleDataField.IndexOf((','
                        + column.DataField.ToLower().Trim() + ',')) != -1)
                        ColumnDisplay(grid, column);
                    else ColumnHide(grid, column);
                }

                else//子列
                {
                    if (!string.IsNullOrEmpty(column.DataField))
                    {
                        // Only the last part is compared, so "x_total" matches ",total,"; a
                        // DataField without '_' is compared whole, and this comparison does not
                        // lowercase it.
                        string[] result = column.DataField.Split('_');
                        if (defResultVisibleDataField.IndexOf("," + result[result.Length - 1].ToString() + ",") >= 0)
                        {
                            ColumnDisplay(grid, column);
                        }
                        else
                        {
                            ColumnHide(grid, column);
                        }

                        // Without the margin permission, any child whose DataField contains "mle"
                        // gets ReplaceText "***", and every other child gets an empty ReplaceText.
                        if (!mleVisible)
                        {
                            if (column.DataField.ToLower().Contains("mle"))
                            {
                                column.ReplaceText = "***";
                            }
                            else
                            {
                                column.ReplaceText = "";
                            }
                        }
                    }
                }
                //辅助属性显示
                if (defResultVisibleDataField.IndexOf("ptypecategory") != -1)
                {
                    // The selected category levels come as a comma list; when none is selected,
                    // one level is assumed.
                    var keys = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    // Only eight-character fields containing "ptypeid" qualify, and the eighth
                    // character is the level. That level is shown when it is at most the count of
                    // selected levels, so two selected levels show ptypeid1 and ptypeid2. This
                    // step only shows columns and never hides one.
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        var count = keys.Length == 0 ? 1 : keys.Length;
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= count)
                            ColumnDisplay(grid, column);
                    }
                }
            }
            // Kept so that Grid_AfterDataBind can read ddistdetailfield after binding.
            _queryParams = queryParams;
        }

        /// <summary>
        /// Top-level base-info columns are shown through the visibility register and the DrpGrid
        /// visible list. Other top-level columns use IsVisible plus SetCommonColumnVisible, and
        /// child columns use only DesignVisible.
        /// </summary>
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    if (column is XWNumberColumn)
                        (column as XWNumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else
                column.DesignVisible = true;
        }

        /// <summary>
        /// Base-info columns are only marked hidden in the register; nothing removes them from the
        /// DrpGrid list here, since ClearVisibleColumns has already emptied it at the start of
        /// SetRptGridBeforeRefresh.
        /// </summary>
        private void ColumnHide(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    ChangeRptGridColumnVisibleState(column.DataField, false);
                }
                else
                {
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
            else
                column.DesignVisible = false;
        }

        /// <summary>
        /// Sets the default query state. It ticks the discount and other checkboxes, selects
        /// category level "1", checks the ptypecategory row of the column grid, preselects qty,
        /// total and mle as detail fields, and, when AppUtils.IsJmOperator is true, locks the
        /// branch selector to the user's branch.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            //初始化折扣率
            DropDownEdit discountControl_s = queryControlDict["discount_s"] as DropDownEdit;
            // Dictionary indexers are used, so the query form must supply every key read in this
            // method or a KeyNotFoundException is thrown.
            queryCheckBoxDict["discount_s"].IsChecked = true;

            DropDownEdit discountControl_e = queryControlDict["discount_e"] as DropDownEdit;
            queryCheckBoxDict["discount_e"].IsChecked = true;

            DropDownEdit discountControl_l = queryControlDict["discount_l"] as DropDownEdit;
            queryCheckBoxDict["discount_l"].IsChecked = true;

            //初始化商品类别维度
            CheckBoxList ptypecategoryControl = queryControlDict["ptypecategory"] as CheckBoxList;
            ptypecategoryControl.Value = new object[] { "1" };
            queryCheckBoxDict["ptypecategory"].IsChecked = true;

            //初始化配置字段visible
            DataGrid viewColumns = queryControlDict["dlistfield"] as DataGrid;

            var rows = viewColumns.SaveData();
            foreach (HashObject row in rows)
            {
                // The brackets make this an exact comparison, so only a row whose value is exactly
                // "ptypecategory" gets checked.
                if ("[ptypecategory]".IndexOf("[" + row.GetValue<string>("value") + "]") != -1)
                    row["checked"] = true;
            }
            queryCheckBoxDict["dlistfield"].IsChecked = true;

            CheckBox containsstop = queryControlDict["containsstop"] as CheckBox;
            containsstop.IsChecked = true;

            //显示明细字段初始化
            CheckBoxList ddistdetailfieldControl = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // These defaults are the same three measures the grid always adds to the visible list
            // and the Y selector can offer.
            string[] distField = "qty,total,mle".Split(',');
            object[] distitems = new object[distField.Length];
            for (int i = 0; i < distField.Length; i++)
            {
                distitems[i] = distField[i];
            }
            ddistdetailfieldControl.Value = distitems;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;

            //业务员登录，显示责任机构，并且选中
            XWSelectorEdit queryBranch = queryControlDict["branchid"] as XWSelectorEdit;
            if (AppUtils.IsJmOperator)
            {
                // The branch is filled from the logged-in context and disabled, so this user
                // cannot query another branch.
                queryBranch.Value = AppUtils.branchid;
                queryBranch.Text = AppUtils.branchname;
                queryBranch.IsEnabled = false;
                queryCheckBoxDict["branchid"].IsChecked = true;
            }
        }

        /// <summary>
        /// Each condition passed to UIUtils.CheckError is the case its message forbids. Dates must
        /// not run backwards, while a discount range must run from high to low, so 9 to 7 passes
        /// and 7 to 9 fails.
        /// </summary>
        protected override bool ValidationQueryValue(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            //起始日期必须小于截止日期
            if (queryControlDict.ContainsKey("billdate_s") && queryControlDict.ContainsKey("billdate_e"))
            {
                var queryBillDate_s = queryControlDict["billdate_s"] as DateEdit;
                var queryBillDate_e = queryControlDict["billdate_e"] as DateEdit;
                UIUtils.CheckError(Convert.ToDateTime(queryBillDate_s.Value) > Convert.ToDateTime(queryBillDate_e.Value), string.Format("{0}不能大于{1}", queryBillDate_s.Label, queryBillDate_e.Label));
            }

            //起始折扣档次不能小于截止折扣档次
            if (queryControlDict.ContainsKey("discount_s") && queryControlDict.ContainsKey("discount_e"))
            {
                var discountControl_s = queryControlDict["discount_s"] as DropDownEdit;
                var discountControl_e = queryControlDict["discount_e"] as DropDownEdit;
                UIUtils.CheckError(Convert.ToInt32(discountControl_s.Value) < Convert.ToInt32(discountControl_e.Value), string.Format("{0}不能小于{1}", discountControl_s.Label, discountControl_e.Label));
            }

            //列表显示检查
            var checkedRows = (queryControlDict["dlistfield"] as DataGrid).DataSource;
            string labels = "";
            string codes = "";
            foreach (HashObject row in checkedRows)
            {
                // The cast unboxes row["checked"], so every row must hold a boolean there.
                if ((Boolean)row["checked"])
                {
                    labels += ((object)row["text"]).ToString() + ",";
                    codes += ((object)row["value"]).ToString().ToLower() + ",";
                }
            }
            // Stripping assist1 to assist8 and every comma leaves nothing when only auxiliary
            // attributes were checked. "assist1,assist3," fails the check, while
            // "branchid,assist1," leaves "branchid" and passes.
            codes = codes.Replace("assist1", "");
            codes = codes.Replace("assist2", "");
            codes = codes.Replace("assist3", "");
            codes = codes.Replace("assist4", "");
            codes = codes.Replace("assist5", "");
            codes = codes.Replace("assist6", "");
            codes = codes.Replace("assist7", "");
            codes = codes.Replace("assist8", "");
            codes = codes.Replace(",", "");
            UIUtils.CheckError(codes == "", "【表格配置】选项卡中的【配置列】至少包含[机构]、[商品类别]、[商品]、[颜色]、[尺码]中任意一项!");
            return true;
        }

        /// <summary>
        /// Offers one X option for each dlistfield entry that is branchid or ptypeid, in dlistfield
        /// order. The showfield is "bcfullname" for branchid and the first letter plus "fullname"
        /// ("pfullname") for ptypeid, and SelectedIndex 0 picks the first entry.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            IHashObject tmpItems = new HashObject();
            tmpItems.Add(new string[] { "branchid", "ptypeid" },
                new object[] { "机构", "商品" });
            string chartbyfield = queruData.GetValue<string>("dlistfield", "");
            string[] checkItems = chartbyfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList SelectorItems = new HashObjectList();
            foreach (String checkItem in checkItems)
            {
                if (tmpItems.ContainsKey(checkItem))
                {
                    SelectorItems.Add(new HashObject(new string[] { "text", "key", "showfield" },
                        new object[] { tmpItems.GetValue<string>(checkItem), checkItem, string.Format("{0}fullname", checkItem == "branchid" ? "bc" : checkItem.Substring(0, 1)) }));
                }
            }
            selector.DataSource = SelectorItems;
            selector.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists the ddistdetailfield entries that are qty, total or mle as unchecked rows. mle is
        /// skipped when the JGBQLSTJ_CBCK permission is off, and the rows become the grid's data
        /// source.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            IHashObject reportPowerList = (IHashObject)ServerContext["ReportPowerList"];
            bool mleVisible = true;
            if (reportPowerList != null)
                mleVisible = reportPowerList.GetValue<bool>("JGBQLSTJ_CBCK", true);

            IHashObject tmpItems = new HashObject();
            tmpItems.Add(new string[] { "qty", "total", "mle" },
                new object[] { "销售数量", "销售金额", "毛利额" });
            string chartbyfield = queruData.GetValue<string>("ddistdetailfield", "");
            string[] checkItems = chartbyfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList SelectorItems = new HashObjectList();
            foreach (String checkItem in checkItems)
            {
                if (!mleVisible && checkItem == "mle")
                { }
                else if (tmpItems.ContainsKey(checkItem))
                {
                    SelectorItems.Add(new HashObject(new string[] { "text", "key", "Checked" },
                        new object[] { tmpItems.GetValue<string>(checkItem.ToString()), checkItem, false }));
                }
            }
            grid.DataSource = SelectorItems;
            // Both branches yield the item count, so the grid's row count always matches the
            // number of offered measures.
            grid.DefaultRowCount = SelectorItems.Count > 0 ? SelectorItems.Count : 0;
        }

        /// <summary>
        /// Query parameters saved by SetRptGridBeforeRefresh; while this is null,
        /// Grid_AfterDataBind returns at once.
        /// </summary>
        public HashObject _queryParams = null;
    }
}
