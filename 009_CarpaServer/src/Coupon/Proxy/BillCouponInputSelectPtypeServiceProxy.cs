/*
 * Client proxy bound to the BillCouponInputSelectPtypeService ajax path, with no calls of its own.
 */
namespace CarpaServer.Coupon.Proxy {
    

    public class BillCouponInputSelectPtypeServiceProxy:Carpa.Net.PageServiceProxy {
        public BillCouponInputSelectPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Coupon.BillCouponInputSelectPtypeService.ajax") {
        }
    }
}
