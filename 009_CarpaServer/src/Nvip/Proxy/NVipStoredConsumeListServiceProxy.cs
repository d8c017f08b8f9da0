/*
 * Proxy that only binds the NVipStoredConsumeListService ajax path and adds no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Nvip.Proxy {
    public class NVipStoredConsumeListServiceProxy : PageServiceProxy {

        public NVipStoredConsumeListServiceProxy()
            : base("CarpaServer/CarpaServer.Nvip.NVipStoredConsumeListService.ajax") {
        }
    }
}
