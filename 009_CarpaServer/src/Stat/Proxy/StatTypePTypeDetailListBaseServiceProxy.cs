/*
 * Proxy that only binds the StatTypePTypeDetailListBaseService ajax path and adds no calls of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Stat.Proxy {
    public class StatTypePTypeDetailListBaseServiceProxy : PageServiceProxy {

        public StatTypePTypeDetailListBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.StatTypePTypeDetailListBaseService.ajax") {
        }
    }
}
