/*
 * Asks the start guide service two yes-or-no questions asynchronously, and each answer reaches the
 * caller as a Boolean through onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 表示开窗引导页代理服务调用类。
    /// </summary>
    public class StartOkGuideServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示开窗引导页代理服务调用类。
		/// </summary>
        public StartOkGuideServiceProxy()
            : base("CarpaServer/CarpaServer.Service.StartOkGuideService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求StartOkGuideService的HasCreated方法
		/// </summary>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void HasCreated(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			// HasCreated takes no arguments, so an empty HashObject is sent as its argument set.
			Invoke<System.Boolean>("HasCreated", new HashObject(), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求StartOkGuideService的stypeCreated方法
		/// </summary>
		/// <param name="stypeId">参数stypeId</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void stypeCreated(System.String stypeId, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			// The remote method name "stypeCreated" starts lower-case and must be sent exactly as
			// written, together with the key "stypeId".
			Invoke<System.Boolean>("stypeCreated", new HashObject(new string[] {"stypeId"}, new object[] { stypeId }), onSuccess, null);
		}
	    
    }

}
