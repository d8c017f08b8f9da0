using System;
using CarpaClient.Plug;
using CarpaServer.Logistics.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Logistics
{
    /// <summary>
    /// 上架及时率统计的单据: the bills behind one employee's row of UpShelvesKPIAction.
    /// </summary>
    public class UpShelvesKPI_BillAction : ReportBasePager<UpShelvesKPI_BillForm, UpShelvesKPI_BillServiceProxy>
    {
        public UpShelvesKPI_BillAction(UpShelvesKPI_BillForm form) : base(form) { }

        public UpShelvesKPI_BillAction() { }

        protected override UpShelvesKPI_BillForm CreateForm()
        {
            return GamlReader.LoadForm<UpShelvesKPI_BillForm>("Logistics/UpShelvesKPI_Bill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_KPIUPSHELVES_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_KPIUPSHELVES_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        /// <summary>
        /// Opens the selected bill in audit mode; the rows are of the several in-stock bill types
        /// the condition page lists, so each opens as its own type.
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid);
        }
    }
}
