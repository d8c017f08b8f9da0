/* 收款单(新增)
 * 交易系统(Trade)->客户往来(CustomerTransact)插件->收款单(新增)[GatherAddBill]服务端
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// Adds one operation, IfValidateAccount, to what MoneyBillServiceProxy provides, and binds to
    /// the GatherAddBillService endpoint.
    /// </summary>
    public class GatherAddBillServiceProxy : MoneyBillServiceProxy {
        public GatherAddBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.GatherAddBillService.ajax") {
        }
        /// <summary>
        /// 判断是否开启台账模式 是否验证台账
        /// </summary>
        /// <returns>true-开 &amp;&amp; 验证账号；false-都不开</returns>
        public void IfValidateAccount(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // No arguments are sent; the Boolean reply goes to onSuccess.
            base.Invoke<Boolean>("IfValidateAccount", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Synchronous form of the same request, returning the Boolean directly.
        /// </summary>
        public  Boolean IfValidateAccount() {
            return base.Invoke<Boolean>("IfValidateAccount", new HashObject());
        }
    }
}
