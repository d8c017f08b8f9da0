using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 商品库存结存查询Proxy
    /// </summary>
    public class BalanceShowGoodsProcessServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BalanceShowGoodsProcessServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BalanceShowGoodsProcessService.ajax")
        { 
        }
    }
}
