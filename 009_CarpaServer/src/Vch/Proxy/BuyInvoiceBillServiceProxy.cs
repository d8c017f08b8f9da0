using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 采购开票单票据 ServiceProxy,used On QP
    /// </summary>
    public class BuyInvoiceBillServiceProxy : GoodsBillServiceProxy
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BuyInvoiceBillServiceProxy()
            :base("CarpaServer/CarpaServer.Vch.BuyInvoiceBillService.ajax")
        {
        }
    }
}
