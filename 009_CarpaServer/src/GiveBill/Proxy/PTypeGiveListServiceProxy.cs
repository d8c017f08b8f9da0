/*
 * Adds no methods; it only fixes the PTypeGiveListService endpoint path for PageServiceProxy.
 */
namespace CarpaServer.GiveBill.Proxy
{
    using Carpa.Net;

    public class PTypeGiveListServiceProxy : PageServiceProxy
    {
        public PTypeGiveListServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.PTypeGiveListService.ajax")
        {
        }
    }
}
