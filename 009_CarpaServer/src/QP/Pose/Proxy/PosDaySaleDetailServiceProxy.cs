/*
 * Proxy that only binds the PosDaySaleDetailService ajax path and adds no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.QP.Pose.Proxy {
    public class PosDaySaleDetailServiceProxy : PageServiceProxy {

        public PosDaySaleDetailServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Pose.PosDaySaleDetailService.ajax") {
        }
    }
}
