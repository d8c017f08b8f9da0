/*
 * Binds PageServiceProxy to one service path and adds no remote methods, so callers have only
 * inherited members.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WMS.BillSync.Proxy
{
    public class CreateErpBillResultServiceProxy : PageServiceProxy
    {
        public CreateErpBillResultServiceProxy()
            : base("CarpaServer/CarpaServer.WMS.BillSync.CreateErpBillResultService.ajax")
        {
        }

    }
}
