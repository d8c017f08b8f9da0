/*
 * Binds a page proxy to the NewStockLineConditionService endpoint and adds no calls beyond those
 * inherited from PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class NewStockLineConditionServiceProxy : PageServiceProxy
    {
        #region 构造方法
        public NewStockLineConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.NewStockLineConditionService.ajax")
        {

        }
        #endregion

    }
}
