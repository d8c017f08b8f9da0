/*
 * 汇总查询
 * 交易系统(Trade)->进销存库存(Stock)->汇总查询[InOutStockTotalList]服务端
 */

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
    /// <summary>
    /// Points PageServiceProxy at the InOutStockTotalListService endpoint and adds nothing else, so
    /// only inherited calls reach it.
    /// </summary>
    public class InOutStockTotalListServiceProxy : Carpa.Net.PageServiceProxy {
        public InOutStockTotalListServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.InOutStockTotalListService.ajax") {
        }

    }
}
