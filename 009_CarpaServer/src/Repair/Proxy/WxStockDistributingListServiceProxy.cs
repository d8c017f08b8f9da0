/*
 * 维修_仓位配货查询 分布查询
 * 交易系统(Trade)->维修(Repair)->维修_仓位配货查询 分布查询[WxStockDistributingList]服务端
 */

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy {
    /// <summary>
    /// Proxy for the WxStockDistributingListService endpoint that declares no operations, so its
    /// callers rely only on what PageServiceProxy supplies.
    /// </summary>
    public class WxStockDistributingListServiceProxy : Carpa.Net.PageServiceProxy {
        public WxStockDistributingListServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxStockDistributingListService.ajax") {
        }
    }

}
