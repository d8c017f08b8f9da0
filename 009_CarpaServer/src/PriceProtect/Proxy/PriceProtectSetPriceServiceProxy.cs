/*
 * Binds a page proxy to the PriceProtectSetPriceService endpoint and declares no calls beyond
 * those inherited from PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PriceProtect.Proxy
{
    public class PriceProtectSetPriceServiceProxy : PageServiceProxy
    {

        #region 构造方法
        public PriceProtectSetPriceServiceProxy()
            : base("CarpaServer/CarpaServer.PriceProtect.PriceProtectSetPriceService.ajax")
        {

        }
        #endregion
    }
}
