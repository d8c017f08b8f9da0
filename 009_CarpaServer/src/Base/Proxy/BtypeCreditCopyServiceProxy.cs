/*
 * Client-side proxy that sends a credit-copy request to the BtypeCreditCopyService endpoint and
 * hands the boolean result to a callback.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public  class BtypeCreditCopyServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public BtypeCreditCopyServiceProxy()
            : base("CarpaServer/CarpaServer.Base.BtypeCreditCopyService.ajax")
        {

        }
        #endregion

        #region services
        public void CopyCredit(IHashObject queryParams, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Wraps queryParams under the single key "queryParams" and passes null as the last
            // argument to Invoke.
            base.Invoke("CopyCredit", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess, null);
        }
        #endregion
    }
}
