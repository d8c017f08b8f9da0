/*
 * Proxy for the VipSpXxSetBatchEditService endpoint. SaveBathPriceData sends a caller-built object
 * under the key obj, and getPriceTitleList has both a callback form and a direct-return form.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy{
public class VipSpXxSetBatchEditServiceProxy : PageServiceProxy{
public VipSpXxSetBatchEditServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipSpXxSetBatchEditService.ajax"){
}
    public void SaveBathPriceData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess){
            IHashObject hashObject = new HashObject(new String[] { "obj" }, new Object[] { obj });
            Invoke<int>("SaveBathPriceData", hashObject, onSuccess, null);
      }
    public void getPriceTitleList(WebServiceSucceedEventHandler<IHashObject> onSuccess){
            // The operation takes no arguments, so an empty HashObject is passed.
            Invoke<IHashObject>("getPriceTitleList", new HashObject(), onSuccess, null);
      }
    public IHashObject getPriceTitleList()
    {
        return this.Invoke<IHashObject>("getPriceTitleList", new HashObject());
    }
}
}
