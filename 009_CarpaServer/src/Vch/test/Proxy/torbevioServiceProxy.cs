/*
 * Reuses MoneyBillServiceProxy with the torbevioService ajax path and adds one handler-only call,
 * GetBankTotal. That call sends a details list and an stypeid and reports an IList.
 */
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Vch.Proxy;

namespace CarpaServer.Vch.test.Proxy
{
    public class torbevioServiceProxy : MoneyBillServiceProxy
    {
        public torbevioServiceProxy() : base("CarpaServer/CarpaServer.Vch.test.torbevioService.ajax") { }

        //交易处理单自动生成银行存款
        public void GetBankTotal(IList details, string stypeid, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetBankTotal", new HashObject(new string[] { "details", "stypeid" }, new object[] { details, stypeid }), onSuccess, null);
        }
    }
}
