using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// The page service of the client's CouponList page (coupon exchange schemes).
    /// </summary>
    public class CouponListServiceProxy : PageServiceProxy
    {
        public CouponListServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.CouponListService.ajax")
        {
        }

        /// <summary>
        /// Voids the coupon exchange scheme of this bill; the reply says whether it was voided.
        /// </summary>
        public void DoCancelCoupon(int billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("DoCancelCoupon", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess);
        }
    }
}
