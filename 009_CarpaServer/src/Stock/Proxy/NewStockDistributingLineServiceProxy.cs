/*
 * Binds a page proxy to the NewStockDistributingLineService endpoint and declares no calls beyond
 * those inherited from PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Stock.Proxy;

namespace CarpaServer.Stock.Proxy
{
    public  class NewStockDistributingLineServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public NewStockDistributingLineServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.NewStockDistributingLineService.ajax")
        {

        }
        #endregion
    }
}
