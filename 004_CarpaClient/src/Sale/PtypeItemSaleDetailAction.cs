/*
 * Drives a paged sale-detail report screen. The form is built from a gaml layout, and two display
 * flags are set before the base initialisation runs. After that, columns are hidden according to
 * system settings, and the print panel is shown or hidden. Export and print rights switch on the
 * "qx" page parameter. The grid event handlers pass row rendering, tooltips, bill opening and
 * sorting to separate helper objects, one new instance per call.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows;

namespace CarpaClient.Sale
{
    public class PtypeItemSaleDetailAction : CarpaClient.ReportBasePager<PtypeItemSaleDetailForm, CarpaServer.Sale.Proxy.PtypeItemSaleDetailServiceProxy>
    {
        public override void Initialize()
        {

            // Set ahead of base.Initialize() so they are already in place while the base setup
            // runs.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();



            //控制物流类型列是否显示
            ((Galbenia.Windows.Controls.DataGrid)Form.grid).Columns["stype"].IsVisible = SysData.IfSType;


            // The print panel follows whatever AppUtils.PrintButtonVisible reports for the form's
            // print button.
            Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(Form.btnPrint);

        }
        public override bool ExportLimit()
        {
            // Only the exact string "1" selects the free-item limit; any other value falls through
            // to the general sale report limit.
            if (PageParams.GetValue<string>("qx") == "1")
            {
                return Limit.LIMIT_FREEITEM_SALE_SEARCH_EXPORT;
            }
            return Limit.LIMIT_SALE_REPORT_EXPORT;
        }

        public override bool PrintLimit()
        {
            // Same "qx" switch as ExportLimit, so export and print rights always come from the
            // same family of limits.
            if (PageParams.GetValue<string>("qx") == "1")
            {
                return Limit.LIMIT_FREEITEM_SALE_SEARCH_PRINT;
            }
            return Limit.LIMIT_SALE_REPORT_PRINT;
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {

            new CarpaClient.ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public void doRowMouseEnter(Object sender, DataGridRowMouseEnterEventArgs e)
        {
            new CarpaClient.SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill behind the grid's current row in audit-bill mode.
            new CarpaClient.ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doOrder(object sender, EventArgs e)
        {
            // These captions, column keys and order values go straight to the sorting helper,
            // which then rewrites the grid's "orderby" field starting from "asc".
            string name = "按单据真实过账顺序排序";
            string columnname_a = "ByBillID_a";
            string columnname_d = "ByBillID_d";
            string orderbyvalue_1 = "0";
            string hintmessagea = "选中即按升序排列（缺省）";
            string orderbyvalue_2 = "1";



            new CarpaClient.SortMoreNoRedTraveler(name, columnname_a, columnname_d, orderbyvalue_1,
                 hintmessagea, orderbyvalue_2).SortReplaceField(Form.grid, "orderby", "asc");
        }
        protected override void SetContrlVisbileBySystem()
        {
            base.SetContrlVisbileBySystem();
            // When multi-unit display is off, three more columns are hidden on top of whatever the
            // base call already hid.
            if (!isShowMulUnit)
            {
                Form.grid.FindColumn("assistantfullname").IsVisible = false;
                Form.grid.FindColumn("OMQty").IsVisible = false;
                Form.grid.FindColumn("ONQty").IsVisible = false;
               
            }
        }
        public PtypeItemSaleDetailAction(PtypeItemSaleDetailForm form) : base(form) { }
        public PtypeItemSaleDetailAction() { }
        protected override PtypeItemSaleDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PtypeItemSaleDetailForm>(
                   "Sale/PtypeItemSaleDetail.gaml");
        }
    }
}
