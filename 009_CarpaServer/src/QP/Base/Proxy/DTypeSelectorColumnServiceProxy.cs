/*
 * Selector proxy for the DTypeSelectorColumnService endpoint. It redeclares both Query overloads
 * of QP_Selector_ServiceProxy with identical bodies.
 */
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.QP.Base.Proxy;

namespace CarpaServer.QP.Base.Proxy
{
    public  class DTypeSelectorColumnServiceProxy:QP_Selector_ServiceProxy
    {
        #region 构造方法
        public DTypeSelectorColumnServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.DTypeSelectorColumnService.ajax")
        {
        }
        #endregion
        #region 方法二

        /// <summary>
        /// Because this is declared with new, the static type picks the method. Through a
        /// QP_Selector_ServiceProxy reference the base Query runs instead, and it sends the same
        /// request.
        /// </summary>
        public new void Query(IHashObject info, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("Query", new HashObject(new string[] { "info" }, new object[] { info }), onSuccess, null);
        }
        public new IHashObject Query(IHashObject info)
        {
            return base.Invoke<IHashObject>("Query", new HashObject(new string[] { "info" }, new object[] { info }));
        }

        #endregion
    }

}
