/*******************************************************************************
*** 文 件 名 : QryComGoodsStockServiceProxy.cs
*** 功能描述 : 商品多仓库查询服务适配程序
            (服务路径：CarpaServer/CarpaServer.Stock.QryComGoodsStockService.ajax)
*** 完成日期 : 2022-11-18 14:16:20
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// Constructor-only proxy; every call it makes comes from PageServiceProxy.
    /// </summary>
    public class QryComGoodsStockServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds this instance to the QryComGoodsStockService path.
        /// </summary>
        public QryComGoodsStockServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.QryComGoodsStockService.ajax")
        {
        }
    }
}
