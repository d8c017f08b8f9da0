/*
 * Points a PageServiceProxy subclass at the AllotDistQueryStockSelectorService path. It declares
 * no remote calls, so all of its behaviour comes from the base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 调拨管理及备查通用查询ServiceProxy
    /// </summary>
    public class AllotDistQueryStockSelectorServiceProxy:PageServiceProxy
    {
        public AllotDistQueryStockSelectorServiceProxy()
            :base("CarpaServer/CarpaServer.Stock.AllotDistQueryStockSelectorService.ajax")
        { 
        }
    }
}
