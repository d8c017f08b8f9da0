/*
 * Exposes a single Reset call on ArApUnWarnService, which sends six arguments as a named
 * HashObject and reports the Boolean outcome through onSuccess.
 */
using System;
using System.Diagnostics;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// ArApUnWarnService页面服务代理类<br />
    /// ArApUnWarnService页面服务代理类
    /// </summary>
    public class ArApUnWarnServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// ArApUnWarnService页面服务代理类
        /// </summary>
        public ArApUnWarnServiceProxy(): base(

        "CarpaServer/CarpaServer.Service.ArApUnWarnService.ajax")
        {
            
        }
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this wrapper rather than into it.
        /// </summary>
        [DebuggerStepThrough]
        public void Reset(Int32 method,Int32 id,Int32 type,String typeid,Int32 mode,String date, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // date travels as a String, and this method does no parsing or formatting of it.
          this.Invoke<Boolean>("Reset",new HashObject(
        new String[]{"method","id","type","typeid","mode","date"},
        new Object[]{method,id,type,typeid,mode,date}), onSuccess , null);
        }
    }
}
