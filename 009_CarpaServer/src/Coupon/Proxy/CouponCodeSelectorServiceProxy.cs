using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
    /// <summary>
    /// The page service of the client's CouponCodeSelector page.
    /// </summary>
    public class CouponCodeSelectorServiceProxy : PageServiceProxy
    {
        public CouponCodeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Coupon.CouponCodeSelectorService.ajax")
        {
        }
    }
}
