/*
 * Proxy for YearEndJmService. DoYearEnd comes in two forms: one passes a callback and returns
 * nothing, and the other returns the Int32 from Invoke<Int32> straight to its caller. HavePosDraft
 * exists only in callback form and yields a Boolean.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// YearEndJmService 的服务代理类
	/// </summary>
	public class YearEndJmServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造YearEndJmService服务的代理
		/// </summary>
		public YearEndJmServiceProxy() :base("CarpaServer/CarpaServer.Service.YearEndJmService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void DoYearEnd(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data});
			base.Invoke("DoYearEnd", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <returns>返回值</returns>
		public System.Int32 DoYearEnd(Carpa.Collections.IHashObject data) {
			// Same key and value as the callback form, so both overloads send identical parameters
			// and differ only in how the result is delivered.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data});
			return base.Invoke<System.Int32>("DoYearEnd", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="branchid">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void HavePosDraft(System.String branchid, Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			// The key is lowercase branchid, unlike the branchID used by other proxies in this
			// document, and it is sent exactly as spelled.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"branchid"}, new object[]{branchid});
			base.Invoke("HavePosDraft", invokeParams, onSuccess);
		}
	}
}
