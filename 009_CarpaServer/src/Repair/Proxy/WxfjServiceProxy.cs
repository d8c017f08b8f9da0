/* 维修附件
 * 交易系统->维修插件->维修附件服务端
 */

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy {
    /// <summary>
    /// Carries only the WxfjService endpoint path; every call it can make is inherited from
    /// PageServiceProxy.
    /// </summary>
    public class WxfjServiceProxy : Carpa.Net.PageServiceProxy {
        public WxfjServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxfjService.ajax") {
        }

    }


}
