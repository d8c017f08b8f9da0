/* 进销存库存流水帐录入
* 交易系统->进销存库存插件->进销存库存流水帐录入服务端
*/

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
    /// <summary>
    /// Binds the base proxy to the StockFlowInputService endpoint path and adds no operations
    /// beyond what PageServiceProxy offers.
    /// </summary>
    public class StockFlowInputServiceProxy : Carpa.Net.PageServiceProxy {
        public StockFlowInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockFlowInputService.ajax") {
        }
    }
}
