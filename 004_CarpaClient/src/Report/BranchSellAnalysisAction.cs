/*
 * Builds a branch sales analysis report on top of ReportTemplateAction. It adds fixed branch,
 * product and attribute columns, then one group of five numeric columns for each row that
 * GetMainZT returns. Initialize ticks ShowTotal and marks the product and attribute columns as
 * hidden at first. The query panel defaults to selltype 1 to 3 and today's date for both ends of
 * the range, and validation checks that the start date is not after the end date. The chart
 * selector, pre-refresh and column-resort hooks are overridden with empty bodies, so none of them
 * does anything for this report.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;

using CarpaServer.SysUtils;

using CarpaClient.Selector;
using CarpaClient.SysUtils;
using DalreMex.SysUtils;
using DalreMex.Base;

namespace CarpaClient.Report
{
    public class BranchSellAnalysisAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.ShowTotal.IsChecked = true;
            // These fourteen registrations cover every fixed column except the branch column; the
            // keys match the ColumnName values built in InitRptGridColumns, except that the
            // ptypeid column there is named "ptype".
            RptGridColInitVisibleStateRegister.Add("ptypeid1", false);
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

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Each row returned here is one source whose projztname becomes a group caption and
            // whose projdbname becomes the group's column name.
            IList mainZT = this.Service.GetMainZT();
            // With no rows, a message asks for a default scheme to be set up and the method
            // returns before any column is added, so the grid gets none of the fixed columns
            // either.
            if (mainZT.Count == 0)
            {
                MessageBox.Show("您还没有设置【默认方案】，请在“跨帐套查询->方案管理”里面设置一个默认方案。");
                return;
            }
                // The fifteen fixed columns come first, in this order: branch, three
                // product-category levels, product, color, size, then assist1 to assist8.
                List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>() 
                {
                    new TorvoDexColumnBase() { TypeName = "bctype", DataField = "branchid",
                    DisplayCaptions = "机构编号,机构名称",
                    DisplayFields = "bcusercode,bcfullname",
                    ColumnName = "bctype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},

                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid1",
                    DisplayCaptions = "商品类别1编号,商品类别1名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid1",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},

                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid2",
                    DisplayCaptions = "商品类别2编号,商品类别2名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid2",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},

                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid3",
                    DisplayCaptions = "商品类别3编号,商品类别3名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid3",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},

                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},

                    new TorvoDexColumnBase() { TypeName = "pctype", DataField = "colorid",
                    DisplayFields = "pcusercode,pcfullname",
                    ColumnName = "colorid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},

                    new TorvoDexColumnBase() { TypeName = "pstype", DataField = "sizeid",
                    DisplayFields = "psusercode,psfullname",
                    ColumnName = "sizeid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},

                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist1",
                    DisplayFields = "assist1",
                    ColumnName = "assist1",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist2",
                    DisplayFields = "assist2",
                    ColumnName = "assist2",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist3",
                    DisplayFields = "assist3",
                    ColumnName = "assist3",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist4",
                    DisplayFields = "assist4",
                    ColumnName = "assist4",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist5",
                    DisplayFields = "assist5",
                    ColumnName = "assist5",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist6",
                    DisplayFields = "assist6",
                    ColumnName = "assist6",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist7",
                    DisplayFields = "assist7",
                    ColumnName = "assist7",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase() { TypeName = "ptype", DataField = "assist8",
                    DisplayFields = "assist8",
                    ColumnName = "assist8",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()},
                };

                // The loop index becomes the field suffix, so the query result must carry matching
                // field names. For example, the second row (i = 1) needs xl1, xlb1, jj1, je1 and
                // jeb1.
                for (int i = 0; i < mainZT.Count; i++)
                {
                    IHashObject obj2 = (IHashObject)mainZT[i];
                    TorvoDexColumnBase column = new TorvoDexColumnBase()
                    {
                        Caption = obj2.GetValue<string>("projztname"),
                        ColumnName = obj2.GetValue<string>("projdbname"),
                        IsVisible = true,
                        ColumnType = typeof(Galbenia.Windows.Controls.Column).ToString(),
                        Children = new List<TorvoDexColumnBase>() 
                        { 
                            new TorvoDexColumnBase() {  Caption = "销量", DataField = "xl" + i, DecimalScale = AppUtils.Pub_Qty, RoundMode = DataDigits.Digits_QtyRound,IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                            new TorvoDexColumnBase() {  Caption = "销量比", DataField = "xlb" + i, DecimalScale = AppUtils.Pub_Qty, RoundMode = DataDigits.Digits_QtyRound,IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                            new TorvoDexColumnBase() {  Caption = "均价", DataField = "jj" + i, DecimalScale = AppUtils.Pub_Qty, RoundMode = DataDigits.Digits_QtyRound,IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                            new TorvoDexColumnBase() {  Caption = "金额", DataField = "je" + i, DecimalScale = AppUtils.Pub_Qty, RoundMode = DataDigits.Digits_QtyRound,IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                            new TorvoDexColumnBase() {  Caption = "金额比", DataField = "jeb" + i, DecimalScale = AppUtils.Pub_Qty, RoundMode = DataDigits.Digits_QtyRound,IsVisible = true, ColumnType = typeof(NumberColumn).ToString() } 
                        }
                    };
                    columns.Add(column);
                }
                // The fixed columns and the per-source groups are handed over as one list, so the
                // fixed columns stay in front of the groups.
                FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }

        /// <summary>
        /// Both chart selector overrides are empty, so the report offers no chart axis choices of
        /// its own.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
        }

        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            // The base values are returned unchanged; the override adds nothing.
            IList list = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            return list;
        }

        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
        }
        public HashObject _queryParams = null;
        protected override bool ValidationQueryValue(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // The base result is not used; this method returns true on every path that reaches its
            // end.
            base.ValidationQueryValue(queryControlDict, queryCheckBoxDict);
            DateEdit c = queryControlDict["comDate_s"] as DateEdit;
            DateEdit c1 = queryControlDict["comDate_e"] as DateEdit;

            // Focus goes to the start date before the check, so the user lands there if the range
            // is rejected.
            c.Focus(true);
            // Convert.ToDateTime turns a null value into DateTime.MinValue, so an empty start date
            // is never later than the end date and passes this comparison.
            UIUtils.CheckError(Convert.ToDateTime(c.Value).CompareTo(Convert.ToDateTime(c1.Value)) > 0, "【开始日期】 不能晚于 【结束日期】");

            return true;
        }

        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            (queryControlDict["selltype"] as CheckBoxList).Value = new object[] { "1", "2", "3" };
            DateEdit c = queryControlDict["comDate_s"] as DateEdit;
            DateEdit c1 = queryControlDict["comDate_e"] as DateEdit;
            c.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            c1.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Left empty, so the grid keeps the column order built in InitRptGridColumns.
        /// </summary>
        protected override void ReSortGridColumn(HashObject queryParams)
        {

        }
    }
}
