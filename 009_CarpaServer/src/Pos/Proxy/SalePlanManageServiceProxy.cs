/*
 * Binds the inherited PageServiceProxy to the Pos SalePlanManageService address string and adds no
 * calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
    public class SalePlanManageServiceProxy : PageServiceProxy
    {
        public SalePlanManageServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.SalePlanManageService.ajax")
        {
        }
    }
}
