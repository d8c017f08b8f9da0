/*
 * Proxies the remote Te_BankEditService with a single Save that takes only a handler, sends the
 * data map under the key data, and types its handler to int.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    using CarpaServer;

    public class Te_BankEditServiceProxy : PageServiceProxy
    {
        public Te_BankEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.Te_BankEditService.ajax")
        {
        }

        public void Save(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
