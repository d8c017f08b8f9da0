/*
 * Binds PageServiceProxy to one service path and adds no remote methods, so callers have only
 * inherited members.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
    public class BelvovelSaleBackApplyInputServiceProxy : PageServiceProxy
    {
        public BelvovelSaleBackApplyInputServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.BelvovelSaleBackApplyInputService.ajax")
        {
        }

    }
}
