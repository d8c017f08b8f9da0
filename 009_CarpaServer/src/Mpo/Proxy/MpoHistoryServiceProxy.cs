/*
 * Proxy for MpoHistoryService with one asynchronous call, OnClearHistory, that forwards an
 * IHashObject and reports a Boolean to the callback.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Mpo.Proxy
{
	/// <summary>
	/// MpoHistoryService 的服务代理类
	/// </summary>
	public class MpoHistoryServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造MpoHistoryService服务的代理
		/// </summary>
		public MpoHistoryServiceProxy() :base("CarpaServer/CarpaServer.Mpo.MpoHistoryService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="Params">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void OnClearHistory(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			// The key is the capitalized string "Params", sent as written, and the whole map is a
			// single value under it.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"Params"}, new object[]{Params});
			base.Invoke("OnClearHistory", invokeParams, onSuccess);
		}
	}
}
