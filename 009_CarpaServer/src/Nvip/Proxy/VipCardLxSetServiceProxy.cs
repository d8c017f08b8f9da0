/*
 * Calls three remote methods of the member-card transfer service at the ajax path given to the
 * base constructor. Each call sends one string nid and hands the Int32 reply to onSuccess. Every
 * call is asynchronous and returns nothing, so any result must be read inside the callback.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy
{
    /// <summary>
    /// 表示会员卡流转代理服务调用类。
    /// </summary>
    public class VipCardLxSetServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示会员卡流转代理服务调用类。
		/// </summary>
        public VipCardLxSetServiceProxy()
            : base("CarpaServer/CarpaServer.Nvip.VipCardLxSetService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求VipCardLxSetService的DelLxSet方法
		/// </summary>
		/// <param name="nid">参数nid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void DelLxSet(System.String nid, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			// The key "nid" pairs by position with the value in the second array, so it must match
			// the parameter name the server method expects.
			Invoke<System.Int32>("DelLxSet", new HashObject(new string[] {"nid"}, new object[] { nid }), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求VipCardLxSetService的CheckVipLxRecord方法
		/// </summary>
		/// <param name="nid">参数nid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void CheckVipLxRecord(System.String nid, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			Invoke<System.Int32>("CheckVipLxRecord", new HashObject(new string[] {"nid"}, new object[] { nid }), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求VipCardLxSetService的CheckVipUseRecord方法
		/// </summary>
		/// <param name="nid">参数nid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void CheckVipUseRecord(System.String nid, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			// This call has the same request shape as CheckVipLxRecord and differs only in the
			// method name sent.
			Invoke<System.Int32>("CheckVipUseRecord", new HashObject(new string[] {"nid"}, new object[] { nid }), onSuccess, null);
		}
	    
    }

}
