/*
 * Proxy bound to the QP.Pose PosDaySaleInputService path. It declares only its constructor.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.QP;

namespace CarpaServer.QP.Pose.Proxy
{
    public class PosDaySaleInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PosDaySaleInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosDaySaleInputService.ajax") { }


	}
}
