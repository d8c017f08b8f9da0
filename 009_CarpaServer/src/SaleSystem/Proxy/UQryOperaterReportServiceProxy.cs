/*
 * Binds the inherited PageServiceProxy to the SaleSystem UQryOperaterReportService address string
 * and declares nothing else.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    public class UQryOperaterReportServiceProxy : PageServiceProxy
    {
        public UQryOperaterReportServiceProxy()
            : base("CarpaServer/CarpaServer.SaleSystem.UQryOperaterReportService.ajax")
        {
        }
    }
}
