/*
 * Shows a yearly profit-and-loss breakdown with one amount column per month for each account row,
 * filtered by a year and an optional department held in PageParams. InitPage turns off most grid
 * features, hides the screening bar, and adds labels for the year and department plus a query
 * button. Rows with a nonzero roword value get a fixed background colour. The query dialog's
 * result is merged into PageParams, the current page is reloaded with the old row reselected, and
 * both labels are updated. The labels are found by the Names set in InitPage, so those Names must
 * match the FindControl lookups.
 */
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using System;
using System.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using System.Windows;
using Galbenia.Windows.Common;


namespace CarpaClient.Report.finance
{
    public class AccountYearDec : ReportPage<CarpaServer.Report.finance.Proxy.AccountYearDecServiceProxy>
    {
        /// <summary>
        /// 权限
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            return 1444;
        }

        /// <summary>
        /// Paired with Limit, this asks the base page for the query operation level.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Query;
        }
        /// <summary>
        /// 初始grid数据。
        /// </summary>
        /// <returns>The columns.</returns>
        protected override IList<Column> AppendGridColumns()
        {
            // With sorting off, rows keep the order they arrive in, which keeps the highlighted
            // rows in place.
            MainForm.Grid.AllowSort = false;
            this.MainForm.Grid.ConfigID = 1116;
            IList<Column> columns = new List<Column>();
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("会计科目编号", "fusercode", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("项目", "Ffullname", true, true));
            // Twelve month columns map to the fields Total01 through Total12. The two-digit suffix
            // must match the field names in the row data.
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("一月", "Total01"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("二月", "Total02"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("三月", "Total03"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("四月", "Total04"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("五月", "Total05"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("六月", "Total06"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("七月", "Total07"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("八月", "Total08"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("九月", "Total09"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("十月", "Total10"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("十一月", "Total11"));
            columns.Add(CarpaClient.Common.HHColumn.AcTotalColumn("十二月", "Total12"));
            return columns;
        }

        protected override void InitPage()
        {
            //隐藏筛选栏
            this.MainForm.Screening.IsVisible = false;
            // Turns off filtering, grouping, freezing, hiding, adding and expression features, so
            // the layout stays fixed.
            MainForm.Grid.AllowBaseInfoFilter = false;
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowDisplayNumberFormat = false;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowExpression = false;
            MainForm.Grid.AllowFilter = false;
            MainForm.Grid.AllowFrozen = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowHideColumn = false;
            MainForm.Grid.AllowAddColumn = false;

            this.Form.Title = "年度损益分布";

            // An empty summary text removes the grid's summary caption.
            MainForm.Grid.SummaryText = string.Empty;
            MainForm.Grid.RowRendering += DoGridRowRendering;
            //第2行内容    
            //年度
            GraspLabel lbYear = new GraspLabel { Label = "查询年度:" };
            lbYear.Name = "Year";
            // Shows the fyear parameter, or an empty string when it is absent.
            lbYear.Text = PageParams.GetValue<string>("fyear", string.Empty);
            MainForm.SecondLeft.Items.Add(lbYear);
            MainForm.Controls.Add(lbYear);
            GraspLabel lbDtype = new GraspLabel { Label = "部门:" };
            lbDtype.Name = "Dtype";
            var dfullname = PageParams.GetValue<string>("dfullname", string.Empty);
            // A missing or empty dfullname shows "全部部门". DoQueryClick applies the same rule when
            // it updates this label.
            lbDtype.Text = string.IsNullOrEmpty(dfullname) ? "全部部门" : dfullname;
            MainForm.SecondLeft.Items.Add(lbDtype);
            MainForm.Controls.Add(lbDtype);
            //查询条件
            GraspButton Query = new GraspButton();
            Query.Text = "查询条件";
            Query.Name = "Query";
            Query.Click += new EventHandler(DoQueryClick);
            MainForm.Controls.Add(Query);
            MainForm.BottomLeft.Items.Add(Query);

            MainForm.Grid.AllowDisplayNumberFormat = false;
        }


        /// <summary>
        /// 按行序号设置行背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // With no row data the handler returns and the row keeps its default background.
            IHashObject rd = (IHashObject)e.RowData;
            if (rd == null)
                return;
            // roword defaults to 0 when the key is absent. Any nonzero value, for example 1 or -1,
            // gets the highlight; 0 keeps the default colour.
            if (rd.GetValue<int>("roword", 0) != 0)
            {
                e.BackColor = "#A6CAF0";
                return;
            }

        }

        private void DoQueryClick(object sender, EventArgs e)
        {
            AccountYearDecCondAction action = new AccountYearDecCondAction();
            action.Form.Ok += (sender1, e1) =>
                {
                    // 重新查询
                    // 记忆原有的Grid行选择状态
                    int rowindex = this.MainForm.Grid.SelectedRowIndex;
                    int currPage = MainForm.Grid.Pager.PageIndex;
                    // The dialog result is merged into PageParams before the refresh, so the
                    // reload uses the new fyear and dfullname.
                    action.result.CopyTo(PageParams);
                    this.MainForm.Grid.Pager.RefreshPage(PageParams, currPage, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                    });
                    // FindControl relies on the names "Year" and "Dtype" given to the labels in
                    // InitPage.
                    this.MainForm.FindControl<GraspLabel>("Year").Text = action.result.GetValue<string>("fyear", string.Empty);
                    var dfullname = action.result.GetValue<string>("dfullname", string.Empty);
                    this.MainForm.FindControl<GraspLabel>("Dtype").Text = string.IsNullOrEmpty(dfullname) ? "全部部门" : dfullname;

                };
            action.ExecuteModal();
        }


    }
}
