/*
 * Proxy for SelectSalePriceTypeService with one asynchronous call, GetPriceTypeList, that sends
 * the liketype string and receives an IList in the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// SelectSalePriceTypeService 的服务代理类
	/// </summary>
	public class SelectSalePriceTypeServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造SelectSalePriceTypeService服务的代理
		/// </summary>
		public SelectSalePriceTypeServiceProxy() :base("CarpaServer/CarpaServer.Base.SelectSalePriceTypeService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="liketype">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void GetPriceTypeList(System.String liketype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// liketype is packed exactly as given; a null string is placed in the array as a null
			// value, and nothing here rejects it.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"liketype"}, new object[]{liketype});
			base.Invoke("GetPriceTypeList", invokeParams, onSuccess);
		}
	}
}
