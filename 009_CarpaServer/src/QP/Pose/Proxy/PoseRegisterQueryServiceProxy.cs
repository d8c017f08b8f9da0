/*
 * Binds a PageServiceProxy to the QP Pose PoseRegisterQueryService ajax path and declares no
 * service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Pose.Proxy
{
    public class PoseRegisterQueryServiceProxy : PageServiceProxy
    {
        public PoseRegisterQueryServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Pose.PoseRegisterQueryService.ajax")
        {
        }

    }
}
