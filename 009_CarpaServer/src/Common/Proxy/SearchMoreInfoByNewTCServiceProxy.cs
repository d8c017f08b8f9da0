/*
 * Proxies the remote SearchMoreInfoByNewTCService with QueryBaseInfo in two forms. One passes an
 * onSuccess handler, and the other returns the IHashObject from Invoke.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    using CarpaServer;

    public class SearchMoreInfoByNewTCServiceProxy : PageServiceProxy
    {
        public SearchMoreInfoByNewTCServiceProxy()
            : base("CarpaServer/CarpaServer.Common.SearchMoreInfoByNewTCService.ajax")
        {
        }

        public void QueryBaseInfo(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke("QueryBaseInfo", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public Carpa.Collections.IHashObject QueryBaseInfo(Carpa.Collections.IHashObject param)
        {
            // Both overloads send the same operation name and param key, so a change to either
            // must be made in both.
            return this.Invoke<Carpa.Collections.IHashObject>("QueryBaseInfo", new HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
