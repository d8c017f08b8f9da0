/*
 * Lists department sales lines in a paged report, with export and print governed by the department
 * query permissions. Initialize shows the stypeid column only when SysData.IfSType is set. The two
 * handlers open the current row's bill in audit mode or show a tooltip when the mouse enters a
 * row.
 */
using System;
using System.Windows.Controls;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Account
{
    public class Js_DepartmentSaleListReportBASEAction : ReportBasePager<Js_DepartmentSaleListReportBASEForm, Js_DepartmentSaleListReportBASEServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPARTMENT_SYBQUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPARTMENT_SYBQUERY_PRINT;
        }
        public void doShowBill(object sender, EventArgs e)
        {
            // The whole grid goes to ShowBillTraveler and no selection check is made here, so
            // ShowBillTraveler is left to handle an empty selection.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The sender and event arguments pass through unchanged, so the tooltip content is
            // decided entirely by SetTipDetailTraveler.
            new SetTipDetailTraveler().Set(sender, e);
        }


        public Js_DepartmentSaleListReportBASEAction(Js_DepartmentSaleListReportBASEForm form)
            :
            base(form)
        {
        }
        public Js_DepartmentSaleListReportBASEAction() { }
        protected override Js_DepartmentSaleListReportBASEForm CreateForm()
        {
            return GamlReader.LoadForm<Js_DepartmentSaleListReportBASEForm>("Account/Js_DepartmentSaleListReportBASE.gaml");
        }
    }
}
