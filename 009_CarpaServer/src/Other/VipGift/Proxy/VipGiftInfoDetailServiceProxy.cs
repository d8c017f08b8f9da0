using Carpa.Net;

namespace CarpaServer.Other.VipGift.Proxy
{
    /// <summary>
    /// The page service of the client's VipGiftInfoDetail page.
    /// </summary>
    public class VipGiftInfoDetailServiceProxy : PageServiceProxy
    {
        public VipGiftInfoDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipGift.VipGiftInfoDetailService.ajax")
        {
        }

        public decimal? GetVipGiftLeftQty(Carpa.Collections.IHashObject arg0)
        {
            return base.Invoke<decimal?>("GetVipGiftLeftQty", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }
    }
}
