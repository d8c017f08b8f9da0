/*
 * Proxies the remote CustomerServiceMsgConfigService and exposes only doSave, which sends the data
 * map under the key data and takes a handler with no type argument.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    using CarpaServer;
    

    public class CustomerServiceMsgConfigServiceProxy : PageServiceProxy
    {
        public CustomerServiceMsgConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Base.CustomerServiceMsgConfigService.ajax")
        {
        }

        public void doSave(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("doSave", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
