using Carpa.Net;

namespace CarpaServer.ShopExchange.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.ShopExchange.EshopNavigationService: the shop wizard's service, called by path only.
    /// </summary>
    public class EshopNavigationServiceProxy : PageServiceProxy
    {
        public EshopNavigationServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopNavigationService.ajax")
        {
        }
    }
}
