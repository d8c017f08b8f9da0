/*
 * Drives a paged report grid of stock in/out detail rows. CreateForm loads the GAML layout, and
 * Initialize hides the stype column when SysData.IfSType is false. The do* handlers bound in the
 * form sort the grid, open the bill behind a row, set row tips and row colouring, and take the
 * grid's config id from the page parameters on load. Export and print rights are read from Limit
 * flags.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Repair;
using CarpaServer.Repair.Proxy;

namespace CarpaClient.Repair
{
    public class InOutStockTotalDetailAction : ReportBasePager<InOutStockTotalDetailForm, InOutStockTotalDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            StypeIsVisible();
        }


        /// <summary>
        /// Export is offered only while this Limit flag is true; PrintLimit works the same way with
        /// its own flag.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_JXC_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_JXC_QUERY_PRINT;
        }

        /// <summary>
        /// Runs once from Initialize; when IfSType is true the stypeid column keeps whatever
        /// visibility the GAML layout gave it.
        /// </summary>
        private void StypeIsVisible()
        {
            if (!SysData.IfSType)
                Form.grid.FindColumn("stypeid").IsVisible = false;
        }

        public void doSort(object sender, EventArgs e)
        {
            // These four comma-separated strings each hold four items in the same order, one per
            // sort option (date, bill number, bill type, posting order), so adding an option means
            // adding an item at the same position in every list.
            string dis = "按日期排序,按单据编号排序,按单据类型排序,按单据真实过账顺序排序";
            string mj = "ByDate_a,ByBillNo_a,ByBillType_a,ByBillID_a";
            string jm = "ByDate_d,ByBillNo_d,ByBillType_d,ByBillID_d";
            string e1 = "0,1,2,3";
            string selecte = "选中即按升序排列（缺省）";
            string selecte2 = "1";
            new SortMoreNoRedTraveler(dis, mj, jm, e1, selecte, selecte2).Sort(Form.grid);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill of the grid's current row in audit mode; the grid and 0 are passed
            // straight to ShowBill.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public void doLoading(object sender, EventArgs e)
        {
            // Runs on loading, so the grid uses the configid page parameter before data is shown.
            Form.grid.ConfigID = (int)PageParams.GetValue<int>("configid");
        }

        public InOutStockTotalDetailAction(InOutStockTotalDetailForm form)
            : base(form) { }

        public InOutStockTotalDetailAction() { }

        protected override InOutStockTotalDetailForm CreateForm()
        {
            return GamlReader.LoadForm<InOutStockTotalDetailForm>("Repair/InOutStockTotalDetail.gaml");
        }
    }
}
