using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// [固定资产卡片录入】】
    /// </summary>
    public class FixedassetscardInputServiceProxy : PageServiceProxy {

        /// <summary>
        /// [固定资产卡片录入】】
        /// </summary>
        public FixedassetscardInputServiceProxy(): base("CarpaServer/CarpaServer.Base.FixedassetscardInputService.ajax") {
        }
    }
}
//END OF FILE
