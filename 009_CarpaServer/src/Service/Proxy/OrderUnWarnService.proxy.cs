/*
 * Exposes a Reset call on OrderUnWarnService with the same six-argument shape as
 * ArApUnWarnServiceProxy.Reset, and returns its Boolean result only through onSuccess.
 */
using System;
using System.Diagnostics;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// OrderUnWarnService页面服务代理类<br />
    /// OrderUnWarnService页面服务代理类
    /// </summary>
    public class OrderUnWarnServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// OrderUnWarnService页面服务代理类
        /// </summary>
        public OrderUnWarnServiceProxy(): base(

        "CarpaServer/CarpaServer.Service.OrderUnWarnService.ajax")
        {
            
        }
        /// <summary>
        /// The attribute keeps the debugger from stepping into this one-call wrapper.
        /// </summary>
        [DebuggerStepThrough]
        public void Reset(Int32 method,Int32 id,Int32 type,String typeid,Int32 mode,String date, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // Key names and values are listed in matching order, so adding an argument means
          // extending both arrays at the same position.
          this.Invoke<Boolean>("Reset",new HashObject(
        new String[]{"method","id","type","typeid","mode","date"},
        new Object[]{method,id,type,typeid,mode,date}), onSuccess , null);
        }
    }
}
