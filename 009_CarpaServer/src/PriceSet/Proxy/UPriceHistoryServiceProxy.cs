/*
 * Supplies the base page proxy with its .ajax address and declares no calls.
 */
using Carpa.Net;


namespace CarpaServer.PriceSet.Proxy
{
    public class UPriceHistoryServiceProxy : PageServiceProxy
    {
        public UPriceHistoryServiceProxy()
            : base("CarpaServer/CarpaServer.PriceSet.UPriceHistoryService.ajax")
        {
        }
    }
}
