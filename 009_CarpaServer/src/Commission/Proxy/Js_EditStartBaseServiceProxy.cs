/*
 * Targets the Commission Js_EditStartBaseService ajax path and exposes one call, Save. Save sends
 * the given object under the key obj and reports an IHashObject result to onSuccess.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Commission.Proxy
{
    public class Js_EditStartBaseServiceProxy : PageServiceProxy
    {
        public Js_EditStartBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Commission.Js_EditStartBaseService.ajax")
        {
        }

        public void Save(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("Save", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }

    }
}
