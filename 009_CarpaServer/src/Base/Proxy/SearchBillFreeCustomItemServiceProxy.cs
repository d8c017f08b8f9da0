/*
 * Client proxy for the SearchBillFreeCustomItemService endpoint that looks up product data by
 * code. The lookup comes in two forms: an overload that reports the IHashObject to a callback, and
 * an overload that returns it directly.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public  class SearchBillFreeCustomItemServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public SearchBillFreeCustomItemServiceProxy()
            : base("CarpaServer/CarpaServer.Base.SearchBillFreeCustomItemService.ajax")
        {

        }
        #endregion

        #region Sevices
        public void GetPTypeInfoByCODE(string code, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("GetPTypeInfoByCODE", new HashObject(new string[] { "code" }, new object[] { code }), onSuccess, null);
        }
        /// <summary>
        /// Uses the same remote method name and argument map as the callback overload above, but
        /// returns the result to the caller instead of passing it to onSuccess.
        /// </summary>
        public IHashObject GetPTypeInfoByCODE(string code)
        {
            return base.Invoke<IHashObject>("GetPTypeInfoByCODE", new HashObject(new string[] { "code" }, new object[] { code }));
        }
        /// <summary>
        /// Calls a different remote method name, GetPTypeInfoByCODENotSyncProxy, while sending the
        /// same "code" argument.
        /// </summary>
        public void GetPTypeInfoByCODENotSyncProxy(string code, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("GetPTypeInfoByCODENotSyncProxy", new HashObject(new string[] { "code" }, new object[] { code }), onSuccess, null);
        }
        #endregion
    }
}
