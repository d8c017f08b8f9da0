/*
 * Gives the base page proxy its .ajax service address; no methods.
 */
using Carpa.Net;


namespace CarpaServer.Retail.Proxy
{
    public class PriceChangeRetailServiceProxy : PageServiceProxy
    {
        public PriceChangeRetailServiceProxy()
            : base("CarpaServer/CarpaServer.Retail.PriceChangeRetailService.ajax")
        {
        }
    }
}
