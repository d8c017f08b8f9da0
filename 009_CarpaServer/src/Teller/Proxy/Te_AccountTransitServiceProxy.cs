/*
 * Client proxy for the Te_AccountTransitService endpoint. It offers a save call that reports a
 * bool to a callback and a delete call keyed by an integer index.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Teller.Proxy
{
    public  class Te_AccountTransitServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public Te_AccountTransitServiceProxy()
            : base("CarpaServer/CarpaServer.Teller.Te_AccountTransitService.ajax")
        {

        }
        #endregion

        public void doSave(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Nests the par map under the key "par" and delivers the boolean result to onSuccess.
            base.Invoke("doSave", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }

        public void doDeleted(int indexId, WebServiceSucceedEventHandler onSuccess)
        {
            // Sends indexId as an int under the key "indexId". onSuccess is the non-generic
            // handler type.
            base.Invoke("doDeleted", new HashObject(new string[] { "indexId" }, new object[] { indexId }), onSuccess, null);
        }
    }
}
