using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy {
    /// <summary>
    /// 欠款查询页面查询处理服务
    /// </summary>
    public class InnerArHistoryQueryLineServiceProxy : PageServiceProxy {

        /// <summary>
        /// 欠款查询页面查询处理服务
        /// </summary>
        public InnerArHistoryQueryLineServiceProxy(): base("CarpaServer/CarpaServer.Account.InnerArHistoryQueryLineService.ajax") {
        }
    }
}
//END OF FILE
