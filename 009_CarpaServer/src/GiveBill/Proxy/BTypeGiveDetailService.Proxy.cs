/*
 * Proxy for the BTypeGiveDetail service that declares only a constructor fixing its path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.GiveBill.Proxy
{
    public class BTypeGiveDetailServiceProxy : PageServiceProxy
    {
        public BTypeGiveDetailServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.BTypeGiveDetailService.ajax")
        {
        }
    }
}
