/*
 * Proxy with one remote call, GetBankInfo, on the Te_MonthBalanceDetailService endpoint; its
 * string result is passed to onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy{
public class Te_MonthBalanceDetailServiceProxy : PageServiceProxy{
public Te_MonthBalanceDetailServiceProxy() : base("CarpaServer/CarpaServer.AC.Te_MonthBalanceDetailService.ajax"){
}
    /// <summary>
    /// 取得银行帐户信息
    /// </summary>
    /// <param name="accountId">账户Id</param>
    /// <returns>银行帐户信息</returns>
    public void GetBankInfo(int accountId, WebServiceSucceedEventHandler<string> onSuccess){
            // The int accountId is boxed into the object array as the value of the key accountId.
            IHashObject hashObject = new HashObject(new String[] { "accountId" }, new Object[] { accountId });
            Invoke<string>("GetBankInfo", hashObject, onSuccess, null);
      }
}
}
