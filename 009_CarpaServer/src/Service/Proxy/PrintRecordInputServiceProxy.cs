/*
 * Proxy that only binds the PrintRecordInputService ajax path and declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Service.Proxy {
    public class PrintRecordInputServiceProxy : PageServiceProxy {

        public PrintRecordInputServiceProxy()
            : base("CarpaServer/CarpaServer.Service.PrintRecordInputService.ajax") {
        }
    }
}
