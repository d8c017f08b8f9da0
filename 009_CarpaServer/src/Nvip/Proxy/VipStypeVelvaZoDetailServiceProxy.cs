/*
 * Proxy that only binds the VipStypeVelvaZoDetailService ajax path and adds no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Nvip.Proxy {
    public class VipStypeVelvaZoDetailServiceProxy : PageServiceProxy {

        public VipStypeVelvaZoDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Nvip.VipStypeVelvaZoDetailService.ajax") {
        }
    }
}
