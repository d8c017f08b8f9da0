/*
 * Routes this PageServiceProxy to the GiveBill PTypeGiveLineService ajax path without declaring
 * any service calls.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.GiveBill.Proxy
{
    public class PTypeGiveLineServiceProxy : PageServiceProxy { 
        public PTypeGiveLineServiceProxy()
            : base("CarpaServer/CarpaServer.GiveBill.PTypeGiveLineService.ajax")
        {
        }

    }
}
