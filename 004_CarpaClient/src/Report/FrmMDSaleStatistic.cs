/*
 * Builds a per-store sales statistics report page on ReportPage, with a flat grid whose sales,
 * average price, cost and margin columns are expressions over the returned fields. The page gets
 * store and product labels plus a query button. The button opens a modal date and store filter. On
 * OK, the filter's result is merged into PageParams, the store id and name are derived, and the
 * current page is reloaded with the old row reselected. Before each data bind, the labels are
 * refreshed from PageParams. If the operator fails permission 403 for viewing, the cost and margin
 * columns are then passed to ReportCommon.ReplaceToMack.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
using CarpaClient.Common;

namespace CarpaClient.Report
{
    public class FrmMDSaleStatistic : ReportPage<FrmMDSaleStatisticServiceProxy>
    {

        public override int Limit()
        {
            // A constant returned to the base page; it does not depend on any query parameter.
            var limit = 529;
            return limit;
        }

        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 1193;
            IList<Column> gridColumns = new List<Column>();

            gridColumns.Add(HHColumn.TextColumn("门店编号", "mencode", true, true, System.Windows.HorizontalAlignment.Left, 0));
            gridColumns.Add(HHColumn.TextColumn("门店名称", "menname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            // Net quantity is sales minus returns: xsqty 10 and thqty 2 give saleqty 8. Later
            // expressions refer to saleqty and saletotal by these names.
            gridColumns.Add(HHColumn.ExpressionNumberColumn("销售数量", "saleqty", "xsqty-thqty", DitDefInfo.DitQty, "qty", true, true, true, System.Windows.HorizontalAlignment.Left));
            gridColumns.Add(HHColumn.ExpressionNumberColumn("销售金额", "saletotal", "xstotal-thtotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Left));
            // Average price divides the two net columns above, e.g. saletotal 800 over saleqty 8
            // gives 100.
            gridColumns.Add(HHColumn.ExpressionNumberColumn("销售均价", "avgsaleprice", "saletotal/saleqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            gridColumns.Add(HHColumn.ExpressionNumberColumn("成本金额", "costtotal", "xscosttotal-thcosttotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Left));
            // Margin subtracts the net cost column from net sales: 800 minus 500 gives 300.
            gridColumns.Add(HHColumn.ExpressionNumberColumn("销售毛利", "salelv", "saletotal-costtotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Left));

            return gridColumns;
        }
        /// <summary>
        /// 加载那边datagrid的数据
        /// </summary>
        public void LoadBrGridData(string atype = "")
        {
            // Row and page are captured before RefreshPage, so the refresh stays on the same page
            // and its callback can reselect the row at the old index.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(
                PageParams, pageindex,
                () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex)
            );
        }
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.MasterDetail;
            mode.Units.Add(InputUnit.BeginFilterDate);

            mode.Lable.Add(InputUnit.BeginEndFilterDate);

            // The store selector's mode is looked up by its type and mode names, then given a
            // mentype filter of "3,4" before the dialog opens.
            action.Form.Mdtype.Mode = Tc.GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "3,4";
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 7;
            action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {

                action.result.CopyTo(PageParams);
                // An empty mdtypeid or the value "00000" clears both menname and menid, so
                // DoBeforeBind later shows "全部门店". Any other id keeps mdfullname and the id.
                PageParams["menname"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdfullname");
                PageParams["menid"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdtypeid");

                // PageParams is updated first so that the reload and the label update both use the
                // new conditions.
                LoadBrGridData();//加载旁边的datagrid的数据
                MainAction.UpdateLable(PageParams);
            };
            action.ExecuteModal();
        }
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            MainForm.FindControl<TextLabel>("Ptype").Text = PageParams.GetValue<string>("pfullname");
            MainForm.FindControl<TextLabel>("Stores").Text = PageParams.GetValue<string>("menname", "") == "" ? "全部门店" : PageParams.GetValue<string>("menname");
            CheckLimit();
        }

        private void CheckLimit()
        {
            // Returns early when the operator passes permission 403 for viewing. Otherwise the
            // costtotal and salelv columns are handed to ReplaceToMack.
            if (LimitUtils.Limit(403, OperatorLimit.View)) { return; }
            ReportCommon.ReplaceToMack(MainForm.Grid, "costtotal", "salelv");
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;//去掉分组
            MainForm.Grid.AllowCollapse = false;
        }
        protected override void InitPage()
        {
            Form.Title = "门店销售统计";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;

            #region
            //勿改
            TextLabel menLabel = new TextLabel() { Label = "门店名称:", Width = 150, Name = "Stores" };
            // The names "Stores" and "Ptype" are what DoBeforeBind looks up with FindControl, so
            // they must stay in step with it.
            Form.Controls.Add(menLabel);
            MainForm.ThirdLeft.Items.Add(menLabel);

            TextLabel ptypeLabel = new TextLabel() { Label = "商品名称:", Width = 150, Name = "Ptype" };
            Form.Controls.Add(ptypeLabel);
            MainForm.ThirdLeft.Items.Add(ptypeLabel);
            GraspButton querBtn = new GraspButton() { Text = "查询条件", Name = "ConditionQuery" };
            querBtn.Click += DoConditionQuery;
            Form.Controls.Add(querBtn);
            MainForm.BottomLeft.Items.Add(querBtn);

            // Labels and the cost-column check are reapplied on each bind; the grid options are
            // set in the Loaded handler.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            #endregion

        }
    }
}
