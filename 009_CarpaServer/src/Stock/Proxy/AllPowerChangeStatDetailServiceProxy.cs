/*
 * Sets the .ajax service address for the base page proxy and declares no methods.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Stock.Proxy
{
    public class AllPowerChangeStatDetailServiceProxy : PageServiceProxy
    {
        public AllPowerChangeStatDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.AllPowerChangeStatDetailService.ajax")
        {
        }
    }
}
