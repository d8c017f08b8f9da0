/*
 * Binds a PageServiceProxy to the QP Stat PTypePickingBillDetailService ajax path and declares no
 * service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
    public class PTypePickingBillDetailServiceProxy : PageServiceProxy
    {
        public PTypePickingBillDetailServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.PTypePickingBillDetailService.ajax")
        {
        }

    }
}
