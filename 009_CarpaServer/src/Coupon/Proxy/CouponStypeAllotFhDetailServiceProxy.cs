namespace CarpaServer.Coupon.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class CouponStypeAllotFhDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        /// <summary>
        /// Proxy that only passes its ajax address to PageServiceProxy; this part has no calls.
        /// </summary>
        public CouponStypeAllotFhDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.Coupon.CouponStypeAllotFhDetailService.ajax") {
        }
    }
}
