/*
 * Client proxy with two handler-only calls. GetGridData sends the query parameters as one
 * HashObject entry and expects a non-generic IList. SaveAccount sends three id strings plus the
 * account list and expects a bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AC_AccountMultiLevelEditServiceProxy : PageServiceProxy
    {
        public AC_AccountMultiLevelEditServiceProxy() : base("CarpaServer/CarpaServer.Base.AC_AccountMultiLevelEditService.ajax")
        {
        }

        public void GetGridData(IHashObject queryParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetGridData", new HashObject(new string[] {"queryParams"}, new object[] { queryParams }), onSuccess);
        }

        public void SaveAccount(string typeid, string stypeid, string etypeid, System.Collections.IList account, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The four keys and four values pair by position, so both arrays must keep the same
            // order.
            base.Invoke<bool>("SaveAccount", new HashObject(new string[] {"typeid","stypeid","etypeid","account"}, new object[] { typeid,stypeid,etypeid,account }), onSuccess);
        }
    }
}
