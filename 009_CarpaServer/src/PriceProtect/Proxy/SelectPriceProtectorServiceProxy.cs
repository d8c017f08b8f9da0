/*
 * Proxy whose only code passes one service path to its base class, adding no calls.
 */
using Carpa.Collections;


namespace CarpaServer.PriceProtect.Proxy
{
    public class SelectPriceProtectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SelectPriceProtectorServiceProxy()
            : base("CarpaServer/CarpaServer.PriceProtect.SelectPriceProtectorService.ajax")
        {
        }
    }
}
