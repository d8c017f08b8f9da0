/*******************************************************************************
*** 文 件 名 : QryComGoodsStockDetailServiceProxy.cs
*** 功能描述 : 商品多仓库明细查询服务适配程序
            (服务路径：CarpaServer/CarpaServer.Stock.QryComGoodsStockDetailService.ajax)
*** 完成日期 : 2022-11-18 14:15:25
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// Proxy with a constructor only, adding no calls beyond PageServiceProxy's.
    /// </summary>
    public class QryComGoodsStockDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds this instance to the QryComGoodsStockDetailService path.
        /// </summary>
        public QryComGoodsStockDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.QryComGoodsStockDetailService.ajax")
        {
        }
    }
}
