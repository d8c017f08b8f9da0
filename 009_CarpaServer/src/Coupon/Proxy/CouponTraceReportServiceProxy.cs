/*
 * Client proxy bound to the CouponTraceReportService ajax path, declaring no calls.
 */
namespace CarpaServer.Coupon.Proxy {
    

    public class CouponTraceReportServiceProxy:Carpa.Net.PageServiceProxy {
        public CouponTraceReportServiceProxy()
            : base("CarpaServer/CarpaServer.Coupon.CouponTraceReportService.ajax") {
        }
    }
}
