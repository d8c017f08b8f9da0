/*
 * Report page listing order lines for combination suites: order number, date, suite code and name,
 * and each line's product, parties, quantities and amounts. Extra columns appear only when
 * SysData.TraDevVersion is 4 or stock locations are enabled. A condition dialog merges its result
 * into PageParams and refreshes the current page. View Bill and a row double-click open the
 * selected line's bill in Detail state. Before every data bind, operator limit 846 Query is
 * checked, and the price and amount columns are masked when it fails.
 */
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using CarpaServer.Report.Proxy;
using System.Collections.Generic;
using System;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaClientScheme.Input;
using CarpaClient.Report;
using Galbenia.Windows.Controls.Primitives;
using GraspControls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    public class SuitSalesOrdeBOM : ReportPage<SuitSalesOrdeBOMServiceProxy>
    {

        public override int Limit()
        {
            // Page limit 517, separate from the 846 limit used to mask amounts.
            int limit = 517;
            return limit;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // The grid config id is set before the columns are built.
            MainForm.Grid.ConfigID = 1023;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn("订单编号", "number", true, true));
            columns.Add(HHColumn.TextColumn("日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("组合套件编号", "isusercode", true, true));
            columns.Add(HHColumn.TextColumn("组合套件全名", "isfullname", true, true));
            // The product column is bound to the combined fields "pusercode,pfullname" with
            // "ptypeid" as its id field; the other type columns below follow the same pattern.
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The KWtype column is added only when TraDevVersion equals 4.
            if (SysData.TraDevVersion == 4) {
                columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false ));
            }
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            // The stock location column is added only when SysCon.UseStockLocation is on.
            if (SysCon.UseStockLocation)
            {
                columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
            }
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            // The price and the five amount columns below (total, total4, ctotal, mtotal, utotal)
            // are the fields CheckLimit masks; quantity columns stay visible.
            columns.Add(HHColumn.PriceColumn("订货售价", "saleprice", true, true));
            columns.Add(HHColumn.QtyColumn("订货数量", "qty", true, true));
            columns.Add(HHColumn.QtyColumn("补订数量", "qty4", true, true));
            columns.Add(HHColumn.QtyColumn("完成数量", "cqty", true, true));
            columns.Add(HHColumn.QtyColumn("强制完成数量", "mqty", true, true));
            columns.Add(HHColumn.QtyColumn("未完成数量", "uqty", true, true));
            columns.Add(HHColumn.TotalColumn("订货金额", "total", true, true));
            columns.Add(HHColumn.TotalColumn("补订货金额", "total4", true, true));
            columns.Add(HHColumn.TotalColumn("完成金额", "ctotal", true, true));
            columns.Add(HHColumn.TotalColumn("强制完成金额", "mtotal", true, true));
            columns.Add(HHColumn.TotalColumn("未完成金额", "utotal", true, true));
            columns.Add(HHColumn.QtyColumn("赠品数量", "gqty", true, true));
            columns.Add(HHColumn.TextColumn("单据摘要", "summary", true, true));
            columns.Add(HHColumn.TextColumn("单据备注", "comment", true, true));
            columns.Add(HHColumn.TextColumn("附加说明", "ndxcomment", true, true));
            ReportCommon.ReportIniGridDsfData(MainForm.Grid, columns, false);

            //添加右键显示助记码
            ReportCommon.AddRightClickZHColumn(columns);
            return columns;
        }

        protected override void InitPage()
        {
            Form.Title = "组合套件销售订单明细表";
            // The page title reuses the form title set just above.
            MainForm.PageTitle.Text = Form.Title;
            ((DataGrid)MainForm.Grid).RowDoubleClick += DoGridRowDoubleClick;
            GraspButton conditionQuery = new GraspButton();
            conditionQuery.Text = "查询条件";
            conditionQuery.Name = "ConditionQuery";
            conditionQuery.Click += DoConditionQuery;
            this.MainForm.Controls.Add(conditionQuery);
            this.MainForm.BottomLeft.Items.Add(conditionQuery);

            GraspButton viewBill = new GraspButton();
            viewBill.Text = "查看单据";
            viewBill.Name = "ViewBill";
            viewBill.Click += DoViewBill;
            this.MainForm.Controls.Add(viewBill);
            this.MainForm.BottomLeft.Items.Add(viewBill);

            // The grid events wired here manage the right-click mnemonic columns on load and reset
            // and apply masking before each bind.
            this.MainForm.Grid.Loaded += DoGridLoaded;
            MainForm.Grid.AfterReset += DoAfterReset;
            ((DataGrid)MainForm.Grid).BeforeDataBind += DoBeforeBind;
        }

        internal void DoAfterReset(object sender, EventArgs e)
        {
            ReportCommon.HideRightClickZHColumn(MainForm.Grid);
        }

        void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            // A SelectedRowIndex of -1 means no row is selected, so nothing opens.
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.Detail);
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Report;
            mode.Units.Add(InputUnit.Date);
            mode.Units.Add(InputUnit.Etype);
            mode.Units.Add(InputUnit.Pcatype);
            mode.Units.Add(InputUnit.Ktype);
            // Pbrand is added only to Lable, not to Units, unlike the other four entries.
            mode.Lable.Add(InputUnit.Pbrand);
            mode.Lable.Add(InputUnit.Date);
            mode.Lable.Add(InputUnit.Etype);
            mode.Lable.Add(InputUnit.Pcatype);
            mode.Lable.Add(InputUnit.Ktype);
            action.PageParams["mode"] = mode;
            // Attached before ExecuteModal so OK is caught. The result is copied into PageParams,
            // so this and later refreshes use the new conditions.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.result;
                data.CopyTo(PageParams);
                // The row and page are read when OK is pressed, then the same page is reloaded and
                // the old row index reselected.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
                // The page labels are updated with the same data that was merged into PageParams.
                MainAction.UpdateLable(data);
            };
            action.ExecuteModal();
        }

        internal void DoViewBill(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;

            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.Detail);
        }

        internal void DoGridLoaded(object sender, EventArgs e)
        {
            // On grid load, the Dsf data columns are made visible and the right-click mnemonic
            // columns are hidden, passing false as the second argument.
            ReportCommon.ReportVisbleDsfData(MainForm.Grid, true);
            ReportCommon.HideRightClickZHColumn(MainForm.Grid, false);
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Because the check runs before every bind, masking is reapplied on every refresh,
            // including after a condition query.
            CheckLimit();
        }

        private void CheckLimit()
        {
            // Without the 846 Query right, the values in the listed price and amount fields are
            // replaced in the grid by ReportCommon.ReplaceToMack.
            if (!LimitUtils.Limit(846, OperatorLimit.Query))
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "saleprice", "total", "total4", "ctotal", "mtotal", "utotal" });
            }
        }

    }
}
