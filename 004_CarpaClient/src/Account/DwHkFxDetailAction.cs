/*
 * Paged detail report whose date labels come from the startdate and enddate page parameters. Its
 * stypeid column is shown only when SysData.IfSType is set. Export and print use the bank-money
 * limits. doShowBill opens the selected row's bill through ShowBillTraveler in audit-bill mode,
 * and hovering a row sets a detail tooltip.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class DwHkFxDetailAction : ReportBasePager<DwHkFxDetailForm,
        DwHkFxDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();

            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BANKMONEY_PRINT;
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public DwHkFxDetailAction(DwHkFxDetailForm form) : base(form)
        {
        }

        public DwHkFxDetailAction()
        {
        }

        protected override DwHkFxDetailForm CreateForm()
        {
            return GamlReader.LoadForm<DwHkFxDetailForm>("Account/DwHkFxDetail.gaml");
        }
    }
}
