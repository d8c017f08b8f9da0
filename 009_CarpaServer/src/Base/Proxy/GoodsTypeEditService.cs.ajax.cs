/*
 * Client proxy with one call, doSave. It sends data under that key through the non-generic base
 * Invoke and reports back to a non-generic onSuccess handler.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class GoodsTypeEditServiceProxy : PageServiceProxy
    {
        public GoodsTypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.GoodsTypeEditService.ajax")
        {
        }

        public void doSave(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("doSave", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess);
        }
    }
}
