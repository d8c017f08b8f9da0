/*
 * Carries no calls of its own and only points the inherited proxy at the bill config service path.
 */
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class BillConfigServiceProxy : PageServiceProxy
    {
        public BillConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Common.BillConfigService.ajax")
        {
        }
    }
}
