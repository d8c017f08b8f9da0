/*
 * Ties a PageServiceProxy subclass to the SingleStockInputService path and adds no remote calls of
 * its own.
 */
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    /// <summary>
    /// 单库属性录入
    /// </summary>
    public class SingleStockInputServiceProxy : PageServiceProxy
    {
        public SingleStockInputServiceProxy()
            :base("CarpaServer/CarpaServer.QP.Base.SingleStockInputService.ajax")
        { 
        }
    }
}
