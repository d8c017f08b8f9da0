/*
 * Sets the .ajax service address for the base page proxy; no methods.
 */
using Carpa.Net;


namespace CarpaServer.PriceSet.Proxy
{
    public class PriceTraceSelServiceProxy : PageServiceProxy
    {
        public PriceTraceSelServiceProxy()
            : base("CarpaServer/CarpaServer.PriceSet.PriceTraceSelService.ajax")
        {
        }
    }
}
