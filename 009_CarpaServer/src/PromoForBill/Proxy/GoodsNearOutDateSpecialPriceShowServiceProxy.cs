using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PromoForBill.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.PromoForBill.GoodsNearOutDateSpecialPriceShowService: the near-expiry
    /// special-price promotion's rules.
    /// </summary>
    public class GoodsNearOutDateSpecialPriceShowServiceProxy : PageServiceProxy
    {
        public GoodsNearOutDateSpecialPriceShowServiceProxy() : base("CarpaServer/CarpaServer.PromoForBill.GoodsNearOutDateSpecialPriceShowService.ajax")
        {
        }

        /// <summary>
        /// The promotion's rule data for the page parameters (blocking).
        /// </summary>
        public IHashObject GetRuleData(IHashObject pageParams)
        {
            return Invoke<IHashObject>("GetRuleData", new HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }
    }
}
