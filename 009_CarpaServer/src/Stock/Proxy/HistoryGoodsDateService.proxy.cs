using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    ///HistoryGoodsDateService页面服务代理类<br />
    ///HistoryGoodsDateService页面服务代理类
    /// </summary>
    public class HistoryGoodsDateServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// HistoryGoodsDateService页面服务代理类
        /// </summary>
        public HistoryGoodsDateServiceProxy(): base(

        "CarpaServer/CarpaServer.Stock.HistoryGoodsDateService.ajax")
        {
            
        }
    }
}
