/*
 * Client-side proxy that calls the server's CheckBalance method at the ajax path given in the
 * constructor and hands the returned IList to the caller's onSuccess callback.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Teller.Te_CheckBalanceTeWithAcService
    /// </summary>
    public class Te_CheckBalanceTeWithAcServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public Te_CheckBalanceTeWithAcServiceProxy() : base("CarpaServer/CarpaServer.Teller.Te_CheckBalanceTeWithAcService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public IList CheckBalance(IHashObject data)
        /// </summary>
        public void CheckBalance(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
			// The argument is sent under the key "data", the same name as the server method's
			// parameter, and the caller only gets the result through onSuccess, since this method
			// returns nothing.
			this.Invoke("CheckBalance", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);
        }

    }
}
