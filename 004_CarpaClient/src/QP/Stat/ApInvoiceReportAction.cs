/*
 * Opens the report page defined in QP/Stat/ApInvoiceReport.gaml. No handlers or setup are added
 * beyond the base PageAction, so the layout and the service proxy supply all of the page's
 * behaviour.
 */
using System.Windows;
using CarpaServer.QP.Stat;
using CarpaServer.QP.Stat.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
namespace CarpaClient.QP.Stat
{
    public class ApInvoiceReportAction : PageAction<ApInvoiceReportForm, ApInvoiceReportServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        public ApInvoiceReportAction(ApInvoiceReportForm form) : base(form) { }
        public ApInvoiceReportAction() { }

        protected override ApInvoiceReportForm CreateForm()
        {
            return (ApInvoiceReportForm)GamlReader.LoadForm<ApInvoiceReportForm>("QP/Stat/ApInvoiceReport.gaml");
        }
    }
}
