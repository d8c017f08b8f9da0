/*
 * Binds a PageServiceProxy to the PosDepositPickUpBaseService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Pose.Proxy
{
    public class PosDepositPickUpBaseServiceProxy : PageServiceProxy
    {
        public PosDepositPickUpBaseServiceProxy():
            base("CarpaServer/CarpaServer.QP.Pose.PosDepositPickUpBaseService.ajax")
		{
		}
    }
}
