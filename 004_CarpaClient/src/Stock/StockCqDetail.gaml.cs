/*
 * Shows a paged report of stock bills that are past their deadline for warehouse receipt or
 * dispatch. The page parameter "ntype" picks which one: "1" means inbound and any other value
 * means outbound. setCaptionName relabels the grid columns to match and sets the form, print and
 * report titles. It runs at start and again after the direct-entry dialog re-queries the grid.
 * Export and print are always allowed, and rows can open their bill or show a tooltip.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    public class StockCqDetailAction : ReportBasePager<StockCqDetailForm, StockCqDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            setCaptionName(PageParams["ntype"].ToString());

            // The stypeid column is visible only when SysData.IfSType is true.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            //可以进行导出操作
            return true;
        }

        public override bool PrintLimit()
        {
            //可以进行打印操作
            return true;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Without a selected row nothing opens. Otherwise the selected row's bill is shown in
            // audit-bill mode.
            if (Form.grid.SelectedRowData != null)
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 直接录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockCqInputAction));
            // The entry dialog is marked with "notre" = "1" and receives the query type currently
            // chosen in cxtype.
            action.PageParams["notre"] = "1";
            action.PageParams["ntype"] = Form.cxtype.Value.ToString();
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // Copies the dialog's parameters to the key names the grid query reads before
                // reloading: startdate/enddate become lddate1/lddate2, qx1/qx2 become
                // xqdate1/xqdate2, and ntype becomes querytype.
                IHashObject hash = action.Form.PageParams;
                hash["lddate1"] = hash["startdate"];
                hash["lddate2"] = hash["enddate"];
                hash["xqdate1"] = hash["qx1"];
                hash["xqdate2"] = hash["qx2"];
                hash["querytype"] = hash["ntype"];
                GridPagerRefresh.doGridPagerRefresh(hash, null, null, Form.grid);
                // The captions are rebuilt from this page's own ntype, not the dialog's, so the
                // column labels keep the type the page was opened with.
                setCaptionName(PageParams["ntype"].ToString());
            };
        }

        /// <summary>
        /// Only the exact string "1" gives the inbound labels; "2", "" or any other text gives the
        /// outbound labels. The same title goes to the window, the printed report name and the
        /// on-page heading.
        /// </summary>
        internal void setCaptionName(string ntype)
        {
            string title = "";
            //入库
            if (ntype == "1")
            {
                title = "超期未入库列表";
                Form.grid.FindColumn("alertdate").Caption = "入库日期";
                Form.grid.FindColumn("billname").Caption = "入库单类型";
                Form.grid.FindColumn("ktypeid").Caption = "入库仓库";
                Form.grid.FindColumn("inOutallQty").Caption = "入库数量";
                Form.grid.FindColumn("inOutQty").Caption = "已入库数量";
            }
            //出库
            else
            {
                title = "超期未出库列表";
                Form.grid.FindColumn("alertdate").Caption = "出库日期";
                Form.grid.FindColumn("billname").Caption = "出库单类型";
                Form.grid.FindColumn("ktypeid").Caption = "出库仓库";
                Form.grid.FindColumn("inOutallQty").Caption = "出库数量";
                Form.grid.FindColumn("inOutQty").Caption = "已出库数量";
            }
            Form.Title = title;
            Form.printGrid.ReportName = title;
            Form.repname.Text = title;
        }

        public StockCqDetailAction(StockCqDetailForm form)
            : base(form)
        {
        }

        public StockCqDetailAction()
        {
        }

        protected override StockCqDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockCqDetailForm>("Stock/StockCqDetail.gaml");
        }
    }
}
