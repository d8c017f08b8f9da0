/*
 * Proxies the remote PosSettlementSetService with two calls that take only handlers. Save sends a
 * data map, and CheckIsDown sends a usercode string with a handler typed to int.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    using CarpaServer;

    public class PosSettlementSetServiceProxy : PageServiceProxy
    {
        public PosSettlementSetServiceProxy()
            : base("CarpaServer/CarpaServer.Base.PosSettlementSetService.ajax")
        {
        }

        public void Save(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            // Unlike CheckIsDown, this call's handler has no type argument.
            this.Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void CheckIsDown(string usercode, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke("CheckIsDown", new HashObject(new string[] { "usercode" }, new object[] { usercode }), onSuccess);
        }


    }
}
