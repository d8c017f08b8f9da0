/*
 * Proxy that only binds the PtypeCombinSelectorService ajax path and declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.ReportSelectorBase.Proxy {
    public class PtypeCombinSelectorServiceProxy : PageServiceProxy {

        public PtypeCombinSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.ReportSelectorBase.PtypeCombinSelectorService.ajax") {
        }
    }
}
