/*
 * Shows a paged sales detail report for kit items, with one row per bill line carrying partner,
 * handler, warehouse, department, quantity, price and discount columns. AppendGridColumns defines
 * those columns, and InitPage wires the grid events and adds two buttons. The condition dialog
 * merges its result into PageParams, refreshes the pager on its current page and then reselects
 * the old row. Before each data bind the page checks permission 846 and, without it, masks the
 * price and amount columns. The load and reset handlers hide again the extra columns that
 * AddRightClickZHColumn adds.
 */
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using Carpa.Collections;

namespace CarpaClient.Report
{
    /// <summary>
    /// 组合套件商品销售明细表
    /// </summary>
    public class CommoditySalesList : ReportPage<CommoditySalesListServiceProxy>
    {
        #region Method

        /// <summary>
        /// Returns the same fixed value on every call, since no page parameter affects it.
        /// </summary>
        public override int Limit()
        {
            int limit = 519;
            return limit;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // The grid's configuration number is set before any column is created.
            this.MainForm.Grid.ConfigID = 1025;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.TextColumn("单据日期", "date", true, true));
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));

            // The stock-location column is added only when stock locations are in use, so later
            // column positions shift by one between setups. Code that addresses columns by field
            // name, as CheckLimit does, is unaffected.
            if (SysCon.UseStockLocation)
            {
                columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true));
            }

            columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TextColumn("组合套件编号", "isusercode", true, true));
            columns.Add(HHColumn.TextColumn("组合套件全名", "isfullname", true, true));
            columns.Add(HHColumn.TextColumn("基本单位", "uname", true, true));
            columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            columns.Add(HHColumn.PriceColumn("单价", "price", true, true));
            columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
            columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
            columns.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            columns.Add(HHColumn.TextColumn("单据摘要", "summary", true, true));
            columns.Add(HHColumn.TextColumn("单据备注", "comment", true, true));
            columns.Add(HHColumn.TextColumn("附加说明", "dlycomment", true, true));

            // The finished list passes through three ReportCommon helpers in this order before it
            // is returned. AddRightClickZHColumn runs last with true, and the columns it adds are
            // the ones DoGridLoaded and DoAfterReset hide again.
            CarpaClient.Common.ReportCommon.ReportIniGridVsfData(columns, false);

            CarpaClient.Common.ReportCommon.ReportIniGridDsfData(MainForm.Grid, columns, false);

            CarpaClient.Common.ReportCommon.AddRightClickZHColumn(columns, true);

            return columns;
        }

        protected override void InitPage()
        {
            this.Form.Title = "组合套件商品销售明细表";
            // The heading copies the title right after it is set, so both show the same text.
            this.MainForm.PageTitle.Text = this.Form.Title;

            //绑定GRID双击
            this.MainForm.Grid.RowDoubleClick += DoGridRowDoubleClick;

            //查询条件
            GraspButton btnCondition = new GraspButton();
            btnCondition.Text = "查询条件";
            btnCondition.Name = "ConditionQuery";
            btnCondition.Click += DoConditionQuery;
            this.MainForm.Controls.Add(btnCondition);
            // Each button is registered in Controls and placed in the bottom-left bar, and its
            // Name gives it a lookup key within Controls.
            this.MainForm.BottomLeft.Items.Add(btnCondition);

            //查看单据
            GraspButton btnViewBill = new GraspButton();
            btnViewBill.Text = "查看单据";
            btnViewBill.Name = "ViewBill";
            btnViewBill.Click += DoViewBill;
            this.MainForm.Controls.Add(btnViewBill);
            this.MainForm.BottomLeft.Items.Add(btnViewBill);

            // 加载完成隐藏右击菜单增加的折后列
            this.MainForm.Grid.Loaded += DoGridLoaded;

            //Grid设置图形化报表后要求重新修改列结构
            this.MainForm.Grid.AfterReset += DoAfterReset;

            //查询时检测权限
            this.MainForm.Grid.BeforeDataBind += DoBeforeBind;
        }

        //Grid设置图形化报表后要求重新修改列结构
        internal void DoAfterReset(object sender, System.EventArgs e)
        {
            // Only the right-click columns are hidden here; unlike DoGridLoaded, the two
            // visibility helpers are not run again after a reset.
            CarpaClient.Common.ReportCommon.HideRightClickZHColumn(this.MainForm.Grid, false);
        }

        private void DoGridRowDoubleClick(object sender, System.EventArgs e)
        {
            // SelectedRowIndex is -1 when no row is selected, and in that case the double-click
            // does nothing.
            if (this.MainForm.Grid.SelectedRowIndex == -1) return;
            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.ReportNormal, null);
        }
        internal void DoConditionQuery(object sender, System.EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            // Opens the shared input dialog in report mode. Units and Lable receive the same four
            // units, and Lable alone also gets AllBaseInfo first.
            action.PageParams["mode"] = new InputMode { DataMode = InputDataMode.Report, Units = { InputUnit.BaseInfo, InputUnit.EmployeeInfo, InputUnit.OtherInfo, InputUnit.DateSpan }, Lable = { InputUnit.AllBaseInfo, InputUnit.BaseInfo, InputUnit.EmployeeInfo, InputUnit.OtherInfo, InputUnit.DateSpan } };
            action.Form.Ok += (sender1, e1) =>
            {
                // Runs only when the dialog is confirmed, and its result is merged into PageParams
                // so the next fetch uses the new conditions.
                IHashObject hash = action.result;
                hash.CopyTo(this.PageParams);

                // The row and page indexes are read before the refresh so the callback can restore
                // the selection on the same page, for example row 5 on page 3.
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                var currentPageIndex = this.MainForm.Grid.Pager.PageIndex;
                //刷新报表
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPageIndex, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });

                // Labels are updated from the dialog result after the refresh has been requested.
                this.MainAction.UpdateLable(hash);
            };
            // The Ok handler is attached before the dialog is shown, so a confirmation is never
            // missed.
            action.ExecuteModal();
        }
        internal void DoViewBill(object sender, System.EventArgs e)
        {
            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.ReportNormal, null);
        }

        internal void DoGridLoaded(object sender, System.EventArgs e)
        {
            // On load, both ReportCommon visibility helpers run with true before the right-click
            // columns are hidden.
            CarpaClient.Common.ReportCommon.ReportVisbleDsfData(this.MainForm.Grid, true);
            CarpaClient.Common.ReportCommon.ReportVisbleVsfData(this.MainForm.Grid, true);
            CarpaClient.Common.ReportCommon.HideRightClickZHColumn(this.MainForm.Grid, false);
        }


        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            // Runs before every data bind, so masking applies to each fetched page and not just
            // the first.
            CheckLimit();
        }

        /// <summary>
        /// 检测权限
        /// </summary>
        private void CheckLimit()
        {
            //商品销售分析权限没有取数
            if (!LimitUtils.Limit(846, OperatorLimit.Query, 0))
            {
                //控制当前Grid界价格、金额、折后单价、折后金额为****
                CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "price", "total", "discountprice", "discounttotal" });
            }
        }
        #endregion
    }
}
