/*
 * Client proxy for the QpVipCardTypeModifyService ajax path: it reads card info by vipcardid and
 * sends a changed card-type hash back. Each call packs its arguments into a HashObject under their
 * parameter names and passes that, with the remote method name, to the inherited Invoke.
 */
using System;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.QP.Nvip.Proxy
{
    public class QpVipCardTypeModifyServiceProxy : PageServiceProxy
    {
        public QpVipCardTypeModifyServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardTypeModifyService.ajax") { }

        public void ReadVipCardInfo(System.String vipcardid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("ReadVipCardInfo", new HashObject(new string[] { "vipcardid" },
                                    new object[] { vipcardid }), onSuccess);
        }
        /// <summary>
        /// Sends the same request as the callback overload, but returns the IHashObject directly.
        /// </summary>
        public IHashObject ReadVipCardInfo(System.String vipcardid) {
            return base.Invoke<IHashObject>("ReadVipCardInfo", new HashObject(new string[] { "vipcardid" },
                                    new object[] { vipcardid }));
        }

        public void ChangeVipCardType(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("ChangeVipCardType", new HashObject(new string[] { "data" },
                                    new object[] { data }), onSuccess);
        }

    }
}
