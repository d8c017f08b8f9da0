/* 付款单(新增)
* CarpaServer->客户往来插件->付款单(新增)服务端
*/

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// Derives from MoneyBillServiceProxy rather than PageServiceProxy, and supplies only the
    /// CashExpenseBillService endpoint path to its constructor.
    /// </summary>
    public class CashExpenseBillServiceProxy : MoneyBillServiceProxy{
        public CashExpenseBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.CashExpenseBillService.ajax") {
        }
    }
}
