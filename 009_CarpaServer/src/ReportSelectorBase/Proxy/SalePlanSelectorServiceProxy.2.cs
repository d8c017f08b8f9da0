/*
 * Binds a PageServiceProxy to the SalePlanSelectorService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.ReportSelectorBase.Proxy
{
    public class SalePlanSelectorServiceProxy : PageServiceProxy
    {
        public SalePlanSelectorServiceProxy():
            base("CarpaServer/CarpaServer.ReportSelectorBase.SalePlanSelectorService.ajax")
		{
		}
    }
}
