/*
 * Client proxy bound to the CouponAllotBillInputService ajax path, with no calls of its own.
 */
namespace CarpaServer.Coupon.Proxy {
    

    public class CouponAllotBillInputServiceProxy:Carpa.Net.PageServiceProxy {
        public CouponAllotBillInputServiceProxy()
            : base("CarpaServer/CarpaServer.Coupon.CouponAllotBillInputService.ajax") {
        }
    }
}
