/*
 * Binds the base page proxy to the CouponInStockBillService path and declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class CouponInStockBillServiceProxy : PageServiceProxy
    {
        public CouponInStockBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.CouponInStockBillService.ajax")
        {
        }
    }
}
