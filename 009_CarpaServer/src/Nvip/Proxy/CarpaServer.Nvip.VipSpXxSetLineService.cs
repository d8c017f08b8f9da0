/*
 * Proxy with one call, DelVipCard, which sends nid as a string under the key nid and passes an int
 * result to onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy{
public class VipSpXxSetLineServiceProxy : PageServiceProxy{
public VipSpXxSetLineServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipSpXxSetLineService.ajax"){
}
    public void DelVipCard(string nid, WebServiceSucceedEventHandler<int> onSuccess){
            IHashObject hashObject = new HashObject(new String[] { "nid" }, new Object[] { nid });
            Invoke<int>("DelVipCard", hashObject, onSuccess, null);
      }
}
}
