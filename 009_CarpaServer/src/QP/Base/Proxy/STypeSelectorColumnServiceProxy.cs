/*
 * Points a QP_Selector_ServiceProxy at the QP Base STypeSelectorColumnService ajax path and adds
 * Query. Query sends info under the key info and yields an IHashObject, either to a callback or as
 * a direct return value.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Base.Proxy
{
    public class STypeSelectorColumnServiceProxy : QP_Selector_ServiceProxy
    {
        public STypeSelectorColumnServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.STypeSelectorColumnService.ajax")
        {
        }

        public void Query(IHashObject info, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("Query", new HashObject(new string[] { "info" }, new object[] { info }), onSuccess, null);
        }

        public IHashObject Query(IHashObject info)
        {
            return this.Invoke<IHashObject>("Query", new HashObject(new string[] { "info" }, new object[] { info }));
        }

    }
}
