using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Buy.Proxy {
    /// <summary>
    /// 采购考察详细界面查询服务
    /// </summary>
    public class BuyAppraisalCXDetailServiceProxy : PageServiceProxy {

        /// <summary>
        /// 采购考察详细界面查询服务
        /// </summary>
        public BuyAppraisalCXDetailServiceProxy(): base("CarpaServer/CarpaServer.Buy.BuyAppraisalCXDetailService.ajax") {
        }
    }
}
//END OF FILE
