/*
 * Binds the base page proxy to the BuyStatDetailInputService path and declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
    public class BuyStatDetailInputServiceProxy : PageServiceProxy
    {
        public BuyStatDetailInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.BuyStatDetailInputService.ajax")
        {
        }
    }
}
