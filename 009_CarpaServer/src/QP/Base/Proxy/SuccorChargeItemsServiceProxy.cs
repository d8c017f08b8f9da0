/*
 * Exposes one remote operation, DelItems, which sends a data hash object under the key "data". It
 * signals through a callback whose type takes no result value.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    public class SuccorChargeItemsServiceProxy : PageServiceProxy {
        public SuccorChargeItemsServiceProxy():base("CarpaServer/CarpaServer.QP.Base.SuccorChargeItemsService.ajax"){}
        public void DelItems(Carpa.Collections.IHashObject data,WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DelItems",new HashObject(new String[]{"data"},data),onSuccess,null);
        }
    }
}
