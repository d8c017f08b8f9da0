/*
 * Proxies the remote ExpressCompanyListService with DeleteExpress and ExpressUseCount. Each takes
 * an int id and is offered both with an onSuccess handler and as a call that returns the int from
 * Invoke.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Expressage.Proxy
{
    using CarpaServer;

    public class ExpressCompanyListServiceProxy : PageServiceProxy
    {
        public ExpressCompanyListServiceProxy()
            : base("CarpaServer/CarpaServer.Expressage.ExpressCompanyListService.ajax")
        {
        }

        public void DeleteExpress(int id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The int id is boxed into the values array under the key id, which is the same key
            // both operations use.
            this.Invoke("DeleteExpress", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess);
        }

        public int DeleteExpress(int id)
        {
            return this.Invoke<int>("DeleteExpress", new HashObject(new string[] { "id" }, new object[] { id }));
        }

        public void ExpressUseCount(int id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke("ExpressUseCount", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess);
        }

        public int ExpressUseCount(int id)
        {
            return this.Invoke<int>("ExpressUseCount", new HashObject(new string[] { "id" }, new object[] { id }));
        }
    }
}
