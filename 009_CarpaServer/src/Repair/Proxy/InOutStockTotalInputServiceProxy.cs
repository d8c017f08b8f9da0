/*
 * Client proxy bound to the InOutStockTotalInputService ajax endpoint; it declares no operations,
 * so anything it calls comes from PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;
/* 进销存汇总录入
 * 交易系统(Trade)->进销存库存(Stock)->进销存汇总录入[InOutStockTotalInput]服务端
 */

namespace CarpaServer.Repair.Proxy {
    public class InOutStockTotalInputServiceProxy : Carpa.Net.PageServiceProxy {
        public InOutStockTotalInputServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.InOutStockTotalInputService.ajax") {
        }

    }
}
