/*
 * Proxy for the PTypeGiveDetail service that declares only a constructor fixing its path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.GiveBill.Proxy
{
    public class PTypeGiveDetailServiceProxy : PageServiceProxy
    {
        public PTypeGiveDetailServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.PTypeGiveDetailService.ajax")
        {
        }
    }
}
