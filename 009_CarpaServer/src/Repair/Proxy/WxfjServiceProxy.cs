/* 维修附件
 * 交易系统->维修插件->维修附件服务端
 */

using Carpa.Data.Query;
using Carpa.Data;
using Carpa.Collections;
using Carpa.Messages;
using Carpa.Formula;
using Carpa.Net;
using Carpa.Enums;
using Carpa.Data.SCUtilities;
using Carpa.Enums.SCValueConstants;
using Carpa.Log;

namespace CarpaServer.Repair.Proxy {
    /// <summary>
    /// Repair attachment proxy; only calls inherited from PageServiceProxy are available against
    /// this endpoint.
    /// </summary>
    public class WxfjServiceProxy : Carpa.Net.PageServiceProxy {
        public WxfjServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxfjService.ajax") {
        }

    }


}
