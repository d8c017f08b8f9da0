/*
 * Proxy for the ETypeSelectorColumn service; unlike most proxies here, it derives from
 * QP_Selector_ServiceProxy. Query sends one info hash object and gets a hash object back, either
 * through a callback or as the return value of Invoke.
 */
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class ETypeSelectorColumnServiceProxy : QP_Selector_ServiceProxy
    {
        public ETypeSelectorColumnServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.ETypeSelectorColumnService.ajax")
        {
        }

        public void Query(Carpa.Collections.IHashObject info, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("Query", new Carpa.Collections.HashObject(new string[] { "info" }, new object[] { info }), onSuccess);
        }

        public Carpa.Collections.IHashObject Query(Carpa.Collections.IHashObject info)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("Query", new Carpa.Collections.HashObject(new string[] { "info" }, new object[] { info }));
        }
    }
}
