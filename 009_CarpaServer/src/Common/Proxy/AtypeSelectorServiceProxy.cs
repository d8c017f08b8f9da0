/*
 * Adds no methods; it only fixes the AtypeSelectorService endpoint path for PageServiceProxy.
 */
namespace CarpaServer.Common.Proxy
{
    using Carpa.Net;

    public class AtypeSelectorServiceProxy : PageServiceProxy
    {
        public AtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.AtypeSelectorService.ajax")
        {
        }
    }
}
