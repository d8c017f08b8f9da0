/*
 * Client proxy for the BalanceConnectionInterFaceListService endpoint that deletes configuration
 * entries. The bool result comes either through a callback or as the return value.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public  class BalanceConnectionInterFaceListServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public BalanceConnectionInterFaceListServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BalanceConnectionInterFaceListService.ajax")
        {

        }
        #endregion
        #region 方法七
        public void DeleteConfigInfo(string ids, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Sends ids as one string value under the key "ids".
            base.Invoke("DeleteConfigInfo", new HashObject(new string[] { "ids" }, new object[] { ids }), onSuccess, null);
        }
        public bool DeleteConfigInfo(string ids)
        {
            // Uses the same request as the callback overload, but returns the bool to the caller.
            return base.Invoke<bool>("DeleteConfigInfo", new HashObject(new string[] { "ids" }, new object[] { ids }));
        }

        #endregion
    }
}
