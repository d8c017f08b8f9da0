/*
 * Adds no methods; it only fixes the PTypeGiveMeLineService endpoint path for PageServiceProxy.
 */
namespace CarpaServer.GiveBill.Proxy
{
    using Carpa.Net;

    public class PTypeGiveMeLineServiceProxy : PageServiceProxy
    {
        public PTypeGiveMeLineServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.PTypeGiveMeLineService.ajax")
        {
        }
    }
}
