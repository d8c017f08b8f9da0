/*******************************************************************************
*** 文 件 名 : GoodsStockListServiceProxy.cs
*** 功能描述 : 零售库存查询服务适配程序
            (服务路径：CarpaServer/CarpaServer.Stock.GoodsStockListService.ajax)
*** 完成日期 : 2022-11-18 14:16:38
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// Constructor-only proxy; its calls all come from PageServiceProxy.
    /// </summary>
    public class GoodsStockListServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds this instance to the GoodsStockListService path.
        /// </summary>
        public GoodsStockListServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.GoodsStockListService.ajax")
        {
        }

    }
}
