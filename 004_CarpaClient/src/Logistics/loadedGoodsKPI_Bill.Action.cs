/*
 * Report page that compares loading trips against KPI figures and pages its results through the
 * service proxy. Initialize copies the startdate and enddate page parameters into the date boxes,
 * so the opener is expected to pass both. Separate permission flags gate export and print. Grid
 * rows show hover tips, and the show-bill command opens the bill for a grid row in audit mode.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Logistics.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Logistics
{
    /// <summary>
    /// 装车车次与KPI指标对比
    /// </summary>
    public class loadedGoodsKPI_BillAction : ReportBasePager<loadedGoodsKPI_BillForm, loadedGoodsKPI_BillServiceProxy>
    {
        /// <summary>
        /// 窗口初始化事件。   
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // If the value under either key is null, ToString throws here, so both dates must be
            // supplied.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }
        public override bool ExportLimit()
        {
            // Export is allowed only when this permission flag is true.
            return Limit.LIMIT_STOCK_EMPLOYEE_ZC_KPI_EXPORT;
        }
        public override bool PrintLimit()
        {
            // Printing uses its own permission flag, separate from export.
            return Limit.LIMIT_STOCK_EMPLOYEE_ZC_KPI_PRINT;
        }
        /// <summary>
        /// 行鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new traveler object is created for every hover event.
            new SetTipDetailTraveler().Set(sender, e);
        }
        /// <summary>
        ///  显示单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowBill(object sender, EventArgs e)
        {
            // Passes the grid and 0 to ShowBillTraveler, which opens the bill in AuditBill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public loadedGoodsKPI_BillAction(loadedGoodsKPI_BillForm form)
            : base(form)
        {
        }

        public loadedGoodsKPI_BillAction()
        {
        }

        protected override loadedGoodsKPI_BillForm CreateForm()
        {
            return GamlReader.LoadForm<loadedGoodsKPI_BillForm>("Logistics/loadedGoodsKPI_Bill.gaml");
        }
    }
}
