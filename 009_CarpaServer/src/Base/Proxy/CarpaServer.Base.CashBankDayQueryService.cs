using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// [现金银行日报表]
    /// </summary>
    public class CashBankDayQueryServiceProxy : PageServiceProxy {

        /// <summary>
        /// [现金银行日报表]
        /// </summary>
        public CashBankDayQueryServiceProxy(): base("CarpaServer/CarpaServer.Base.CashBankDayQueryService.ajax") {
        }
    }
}
//END OF FILE
