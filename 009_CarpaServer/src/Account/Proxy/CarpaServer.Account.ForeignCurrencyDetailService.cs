using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy {
    /// <summary>
    /// 外币明细查询服务
    /// </summary>
    public class ForeignCurrencyDetailServiceProxy : PageServiceProxy {

        /// <summary>
        /// 外币明细查询服务
        /// </summary>
        public ForeignCurrencyDetailServiceProxy(): base("CarpaServer/CarpaServer.Account.ForeignCurrencyDetailService.ajax") {
        }
    }
}
//END OF FILE
