/*
 * Client proxy for two id-based calls, DeleteExpress and ExpressUseCount, each in a handler form
 * and a direct-return form. Both send the int id under the key id and get an int back from base
 * Invoke.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class ExpressManageServiceProxy : PageServiceProxy
    {
        public ExpressManageServiceProxy() : base("CarpaServer/CarpaServer.Base.ExpressManageService.ajax")
        {
        }

        public void DeleteExpress(int id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteExpress", new HashObject(new string[] {"id"}, new object[] { id }), onSuccess);
        }

        public int DeleteExpress(int id)
        {
            return base.Invoke<int>("DeleteExpress", new HashObject(new string[] { "id" }, new object[] { id }));
        }

        /// <summary>
        /// ExpressUseCount uses the same key and result type as DeleteExpress; only the method name
        /// literal tells them apart.
        /// </summary>
        public void ExpressUseCount(int id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ExpressUseCount", new HashObject(new string[] {"id"}, new object[] { id }), onSuccess);
        }

        public int ExpressUseCount(int id)
        {
            return base.Invoke<int>("ExpressUseCount", new HashObject(new string[] { "id" }, new object[] { id }));
        }
    }
}
