/*
 * Calls the repair-progress query service, which deletes by a hash of data, runs an operation on a
 * string of ids with a bill type, and checks the status of a string of ids. PtypeOpertate and
 * CheckStatus reply with an untyped IList, so callers must cast its items themselves. CheckStatus
 * also has an overload that returns the list directly.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Repair.Proxy
{
    /// <summary>
    /// 表示维修进度查询代理服务调用类。
    /// </summary>
    public class WxJJQueryBaseServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示维修进度查询代理服务调用类。
		/// </summary>
        public WxJJQueryBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxJJQueryBaseService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求WxJJQueryBaseService的Del方法
		/// </summary>
		/// <param name="data">参数data</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void Del(IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			Invoke<System.Boolean>("Del", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求WxJJQueryBaseService的PtypeOpertate方法
		/// </summary>
		/// <param name="idStr">参数idStr</param>
		/// <param name="billtype">参数billtype</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void PtypeOpertate(System.String idStr, System.Int32 billtype, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// billtype is an Int32 boxed into the object array alongside the string idStr.
			Invoke<IList>("PtypeOpertate", new HashObject(new string[] {"idStr", "billtype"}, new object[] { idStr, billtype }), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求WxJJQueryBaseService的CheckStatus方法
		/// </summary>
		/// <param name="ids">参数ids</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void CheckStatus(System.String ids, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// This call uses the same key "ids" as the overload below, so both must change
			// together.
			Invoke<IList>("CheckStatus", new HashObject(new string[] {"ids"}, new object[] { ids }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求WxJJQueryBaseService的CheckStatus方法
		/// </summary>
		/// <param name="ids">参数ids</param>
		/// <returns>服务返回值。</returns>
		public IList CheckStatus(System.String ids)
		{
			// The returned IList holds whatever the server sends, because its item type is not
			// fixed here.
			return Invoke<IList>("CheckStatus", new HashObject(new string[] {"ids"}, new object[] { ids }));
		}
	    
    }

}
