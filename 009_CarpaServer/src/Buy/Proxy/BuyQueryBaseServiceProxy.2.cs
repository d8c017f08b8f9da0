/*
 * Adds no methods; it only fixes the BuyQueryBaseService endpoint path for PageServiceProxy.
 */
namespace CarpaServer.Buy.Proxy
{
    using Carpa.Net;

    public class BuyQueryBaseServiceProxy : PageServiceProxy
    {
        public BuyQueryBaseServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyQueryBaseService.ajax")
        {
        }
    }
}
