/*
 * Customises a branch-level report screen on top of ReportTemplateAction by overriding its hooks
 * and subscribing to two grid events. The overrides define the grid columns, the chart axis
 * choices and the query form defaults, and `DataProcName` supplies the name "BranchCXAnalyse" to
 * the base class. The cost and gain figures are gated by the "JGCXFX_CBCK" value in the server
 * context's "ReportPowerList". The same test decides whether those columns are offered on the
 * chart's Y axis and whether they are masked in the grid.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;

using DalreMex.Base;
using DalreMex.SysUtils;

using CarpaClient.SysUtils;
using CarpaClient.Controls;

using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
	public class BranchCXAnalyseAction : ReportTemplateAction
	{
		public override void Initialize()
		{
			base.Initialize();
			// base.Initialize() runs first so that Grid exists before the handlers are attached.
			Grid.Loaded += Grid_Loaded;
            Grid.BeforeDataBind += Grid_BeforeDataBind;
		}

        protected void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each field is wrapped in commas so the IndexOf test matches whole names only;
            // "branchid" becomes ",branchid," and so cannot match a longer name that merely
            // contains it.
            string XWbInfoFields = ",branchid,";
            var drpGrid = sender as DrpGrid;
            //clear 
            drpGrid.ClearVisibleColumns();
            foreach (var column in drpGrid.Columns)
            {
                // The visible base-info list is rebuilt so that only a base-info column whose
                // lower-cased DataField is "branchid" stays visible; for example DataField
                // "BranchId" gives ",branchid,", which is found, while any other base-info field
                // is left off the list.
                if (column is XWBaseInfoColumn && XWbInfoFields.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                {
                    drpGrid.AddVisibleColumn(column.DataField);
                }
            }
        }
        /// <summary>
        /// The base class reads this name; "BranchCXAnalyse" is the data procedure for this report.
        /// </summary>
        protected override string DataProcName
        {
            get
            {
                return "BranchCXAnalyse";
            }
        }
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // DefaultRowCount is reset to 0 before every bind, so the grid shows no placeholder
            // rows.
            Grid.DefaultRowCount = 0;
            foreach (Galbenia.Windows.Controls.Column column in Grid.Columns)
            {
                // Row merging is switched on only for visible columns whose ColumnName contains
                // "$" and only when data is present. Every other column is set back to no merging,
                // so a flag left from an earlier bind does not persist.
                if (column.ColumnName.Contains("$") && column.IsVisible && Grid.DataSource.Count != 0)
                {
                    column.AutoMerge = true;
                }
                else
                {
                    column.AutoMerge = false;
                }
            }
        }
		protected override void InitRptGridColumns(XWGrid grid)
        {
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase(){
                    // The branch column is a base-info column bound to branchid and displayed
                    // through the bcusercode and bcfullname fields; Grid_Loaded keeps it visible
                    // because its DataField is "branchid".
                    TypeName = "bctype",
                    DataField = "branchid",
                    DisplayFields = "bcusercode,bcfullname",
                    Width=110,
                    ColumnName = "bctype",
                    IsVisible = true,
                    ColumnType=typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase(){
                    Caption="促销方案",
                    DataField="BillName",
                    ColumnName = "BillName",
                    IsVisible=true,ColumnType=typeof(TextColumn).ToString(),Width=200
                },
                new TorvoDexColumnBase(){
                    Caption="销售数量",
                    DataField="FinallQty",
                    TypeName="qty",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString(),Width=150
                },
                new TorvoDexColumnBase(){
                    Caption="销售金额",
                    DataField="FinallyTotal",
                    TypeName="total",
                    RoundMode = DataDigits.Digits_TotalRound,
                    IsVisible=true,
                    ColumnType=typeof(XWNumberColumn).ToString(),
                    Width=150
                },
                new TorvoDexColumnBase(){
                    Caption="成本金额",
                    DataField="FinallyCost",
                    TypeName="total",
                    RoundMode = DataDigits.Digits_TotalRound,
                    IsVisible=true,
                    ColumnType=typeof(XWNumberColumn).ToString(),
                    Width=150
                },
                new TorvoDexColumnBase(){
                    Caption="毛利额",
                    DataField="FinallGain",
                    TypeName="total",
                    RoundMode = DataDigits.Digits_TotalRound,
                    IsVisible=true,
                    ColumnType=typeof(XWNumberColumn).ToString(),
                    Width=150
                },
            };
           
            // The six definitions are handed to FzDrpGridUtils.AppendColumnByUser, which adds them
            // to the grid.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }
		public override void InitChartXSelectorItems(DropDownEdit selector)
        {
            HashObjectList list = new HashObjectList();
            // The chart X axis offers just one choice: group by branchid, labelled with
            // bcfullname.
            list.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "机构", "branchid", "bcfullname" }));
            selector.DataSource = list;
        }
		public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            HashObjectList list = new HashObjectList();
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "销售数量", "FinallQty", false }));
            list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "销售金额", "FinallyTotal", false }));
            IHashObject rpcs = (IHashObject)ServerContext["ReportPowerList"];
            // When there is no ReportPowerList, or its "JGCXFX_CBCK" value is true (true is passed
            // as the default), the cost and gain series are added as well; otherwise only quantity
            // and sales amount can be charted.
            if (rpcs == null || rpcs.GetValue<bool>("JGCXFX_CBCK", true))
            {
                list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "成本金额", "FinallyCost", false }));
                list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "毛利额", "FinallGain", false }));

            }
            grid.DataSource = list;
            // The row count equals the number of series: four with cost access, two without.
            grid.DefaultRowCount = list.Count > 0 ? list.Count : 0;
        }
		protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            IHashObject rpcs = (IHashObject)ServerContext["ReportPowerList"];
            // This is the same access test as in InitChartYSelectorItems, so a grid that hides
            // cost and gain also omits them from the chart choices.
            bool b = rpcs == null || rpcs.GetValue<bool>("JGCXFX_CBCK", true);
            foreach (Galbenia.Windows.Controls.Column col in grid.Columns)
            {
                //不显示成本、毛利字段
                if (!b)
                {
                    // Without access, the finallgain and finallycost columns (compared in lower
                    // case) display "***" and all other columns clear their mask. With access the
                    // loop changes nothing, so existing ReplaceText values are kept.
                    if (col.DataField.ToLower().Equals("finallgain") || col.DataField.ToLower().Equals("finallycost"))
                    {
                        col.ReplaceText = "***";
                    }
                    else
                    {
                        col.ReplaceText = "";
                    }
                }
            }
        }
		protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            XWSelectorEdit branchid = queryControlDict["branchid"] as XWSelectorEdit;
            // For an IsJmOperator user, the branch condition is fixed to the operator's own
            // branch, locked against editing, and its checkbox is ticked so the filter is applied.
            if (AppUtils.IsJmOperator)
            {
                branchid.Value = AppUtils.branchid;
                branchid.Text = AppUtils.branchname;
                branchid.IsEnabled = false;
                queryCheckBoxDict["branchid"].IsChecked = true;
            }
        }
	}
}
