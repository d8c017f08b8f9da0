/*
 * Drives a paged detail report for one department. DepartmentHkLineAction opens it for a selected
 * row, and its start and end dates come from the page parameters it receives. Export and print
 * rights use the same bank-money limits as the line report. Grid events open the selected row's
 * bill for audit or fill a row's tooltip.
 */
namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Account.Proxy;
    using System;

    public class DepartmentHkDetailAction : ReportBasePager<DepartmentHkDetailForm, DepartmentHkDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both startdate and enddate must be present with non-null values, since ToString is
            // called on each. After the dates are filled, the stypeid column is shown only when
            // SysData.IfSType is true.
            base.Form.startdate.Text = base.PageParams["startdate"].ToString();
            base.Form.enddate.Text = base.PageParams["enddate"].ToString();
            ((DataGrid) base.Form.grid).FindColumn("stypeid").IsVisible = SysData.IfSType;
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
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill((DataGrid) base.Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public DepartmentHkDetailAction(DepartmentHkDetailForm form) : base(form)
        {
        }

        public DepartmentHkDetailAction()
        {
        }

        protected override DepartmentHkDetailForm CreateForm()
        {
            return GamlReader.LoadForm<DepartmentHkDetailForm>("Account/DepartmentHkDetail.gaml");
        }
    }
}
