/*
 * Proxy for the stock query result service with two callback-style calls, Save and Delete, both
 * reporting a bool to the handler. Each builds a HashObject of its arguments and forwards it, with
 * the operation name, to the inherited Invoke.
 */
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class StockQueryResultServiceProxy : PageServiceProxy
    {
        public StockQueryResultServiceProxy()
            : base("CarpaServer/CarpaServer.Base.StockQueryResultService.ajax")
        {
        }

        public void Save(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("Save", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void Delete(Carpa.Collections.IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("Delete", new Carpa.Collections.HashObject(new string[] { "obj", "pagerId" }, new object[] { obj, pagerId }), onSuccess);
        }
    }
}
