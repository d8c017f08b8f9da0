/*
 * Proxy for the SettleDetailsService endpoint that offers PtypeBalance in two forms: one passes
 * the string result to onSuccess, the other returns it directly.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy{
public class SettleDetailsServiceProxy : PageServiceProxy{
public SettleDetailsServiceProxy() : base("CarpaServer/CarpaServer.Account.SettleDetailsService.ajax"){
}
    /// <summary>
    /// 商品结存
    /// </summary>
    /// <param name="queryParams">查询参数信息</param>
    /// <returns>结存信息</returns>
    public void PtypeBalance(IHashObject queryParams, WebServiceSucceedEventHandler<string> onSuccess){
            // queryParams is sent as given, nested under a single key with the same name.
            IHashObject hashObject = new HashObject(new String[] { "queryParams" }, new Object[] { queryParams });
            Invoke<string>("PtypeBalance", hashObject, onSuccess, null);
      }
    public string PtypeBalance(IHashObject queryParams)
    {
        // Must stay in step with the callback version above, using the same key and the same
        // remote method name.
        IHashObject hashObject = new HashObject(new string[] { "queryParams" }, new object[] { queryParams });
        return this.Invoke<string>("PtypeBalance", hashObject);
    }
}
}
