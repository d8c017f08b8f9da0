/*
 * Proxy for the RITypeSelectorService ajax path, built on QP_Selector_ServiceProxy. It adds Query,
 * which sends an IHashObject under "info" and gets an IHashObject back, either through onSuccess
 * or as the return value of the second overload.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class RITypeSelectorServiceProxy : QP_Selector_ServiceProxy
    {
        public RITypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.RITypeSelectorService.ajax")
        {
        }
        public void Query(
            IHashObject info,
            WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke(
                "Query",
                new HashObject(
                    new String[] { "info" },
                    new Object[] { info }),
                onSuccess,
                null);
        }
        /// <summary>
        /// Sends the same request as the callback form, so the "info" key must be kept the same in
        /// both overloads.
        /// </summary>
        public IHashObject Query(
            IHashObject info)
        {
            return Invoke<IHashObject>(
                "Query",
                new HashObject(
                    new String[] { "info" },
                    new Object[] { info }));
        }
    }
}
