/*
 * Binds a PageServiceProxy to the CouponTraceReportShowService path and adds no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Proxy
{
    public class CouponTraceReportShowServiceProxy : PageServiceProxy
    {
        public CouponTraceReportShowServiceProxy():
            base("CarpaServer/CarpaServer.CouponTraceReportShowService.ajax")
		{
		}
    }
}
