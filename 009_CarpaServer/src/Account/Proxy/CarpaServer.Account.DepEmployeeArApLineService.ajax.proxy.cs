/*
 * Binds PageServiceProxy to the DepEmployeeArApLineService ajax path and declares no remote calls
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class DepEmployeeArApLineServiceProxy : PageServiceProxy
    {
        public DepEmployeeArApLineServiceProxy()
            : base("CarpaServer/CarpaServer.Account.DepEmployeeArApLineService.ajax")
        {
        }
    }
}
