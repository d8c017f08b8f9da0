/*
 * Binds a PageServiceProxy subclass to the StockDistributingListService path. It adds no calls of
 * its own, so any request it makes is one the base class defines.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 调拨待出单据删除禁用签出ServiceProxy
    /// </summary>
    public class StockDistributingListServiceProxy:PageServiceProxy
    {
        public StockDistributingListServiceProxy()
            :base("CarpaServer/CarpaServer.Stock.StockDistributingListService.ajax")
        { 
        }
    }
}
