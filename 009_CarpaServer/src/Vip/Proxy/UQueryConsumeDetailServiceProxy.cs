/*
 * Gives the base page proxy its .ajax service address; no methods.
 */
using Carpa.Net;


namespace CarpaServer.Vip.Proxy
{
    public class UQueryConsumeDetailServiceProxy : PageServiceProxy
    {
        public UQueryConsumeDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.UQueryConsumeDetailService.ajax")
        {
        }
    }
}
