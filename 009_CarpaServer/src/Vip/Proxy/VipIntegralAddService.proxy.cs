/*
 * Sends two VipIntegralAddService requests, one taking a card id and one taking a data hash
 * object. Each is packed into a named HashObject for the inherited Invoke, and the result is
 * delivered to onSuccess.
 */
using System;
using System.Diagnostics;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
    /// <summary>
    /// VipIntegralAddService页面服务代理类<br />
    /// VipIntegralAddService页面服务代理类
    /// </summary>
    public class VipIntegralAddServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// VipIntegralAddService页面服务代理类
        /// </summary>
        public VipIntegralAddServiceProxy(): base(

        "CarpaServer/CarpaServer.Vip.VipIntegralAddService.ajax")
        {
            
        }
        [DebuggerStepThrough]
        public void VIPCardUnUseful(Int32 cardId, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // cardId is an Int32, and the outcome comes back as a Boolean.
          this.Invoke<Boolean>("VIPCardUnUseful",new HashObject(
        new String[]{"cardId"},
        new Object[]{cardId}), onSuccess , null);
        }
      
        [DebuggerStepThrough]
        public void AddIntegral(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess)
        {
          // Unlike VIPCardUnUseful, this call's result is an Int32 rather than a Boolean.
          this.Invoke<Int32>("AddIntegral",new HashObject(
        new String[]{"data"},
        new Object[]{data}), onSuccess , null);
        }
    }
}
