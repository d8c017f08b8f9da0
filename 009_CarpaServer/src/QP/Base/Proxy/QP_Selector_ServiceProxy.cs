/*
 * Abstract base for selector proxies. Subclasses supply their endpoint path through the protected
 * constructor and inherit a Query call in both callback and return-value forms.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Base.Proxy
{
    public abstract class QP_Selector_ServiceProxy : PageServiceProxy
    {

        protected QP_Selector_ServiceProxy(string servicePath)
            : base(servicePath)
        {

        }
        #region QP_Selector_Service
        public void Query(IHashObject info, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Nests the info object under the single key "info" and passes the result to
            // onSuccess.
            base.Invoke("Query", new HashObject(new string[] { "info" }, new object[] { info }), onSuccess, null);
        }
        public IHashObject Query(IHashObject info)
        {
            // Uses the same request as the callback overload, but returns the IHashObject
            // directly.
            return base.Invoke<IHashObject>("Query", new HashObject(new string[] { "info" }, new object[] { info }));
        }
        #endregion
    }
}
