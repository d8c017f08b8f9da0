/*
 * Proxy that binds its base class to one service path and declares no calls of its own.
 */
using Carpa.Collections;


namespace CarpaServer.PriceInfo.Proxy
{
    public class Stype_PmPriceInfoInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public Stype_PmPriceInfoInputServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.Stype_PmPriceInfoInputService.ajax")
        {
        }
    }
}
