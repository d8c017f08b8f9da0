/*
 * Binds a PageServiceProxy subclass to the ApInvoiceReportService path without adding any remote
 * calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
    public class ApInvoiceReportServiceProxy : PageServiceProxy
    {
        public ApInvoiceReportServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.ApInvoiceReportService.ajax")
        {
        }
    }
}
