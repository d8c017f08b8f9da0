/*
 * Binds PageServiceProxy to the DepartCGBillConfigService ajax path and declares no remote calls
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class DepartCGBillConfigServiceProxy : PageServiceProxy
    {
        public DepartCGBillConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Account.DepartCGBillConfigService.ajax")
        {
        }
    }
}
