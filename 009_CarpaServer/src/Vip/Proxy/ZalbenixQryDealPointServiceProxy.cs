/*
 * Proxy for ZalbenixQryDealPointService offering VipCardId in two forms. One passes a String
 * result to a callback, and the other returns it from Invoke<String>.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vip.Proxy
{
	/// <summary>
	/// ZalbenixQryDealPointService 的服务代理类
	/// </summary>
	public class ZalbenixQryDealPointServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UfzQryDealPointService服务的代理
		/// </summary>
		public ZalbenixQryDealPointServiceProxy() :base("CarpaServer/CarpaServer.Vip.ZalbenixQryDealPointService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="vipCardNo">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void VipCardId(System.String vipCardNo, Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			// vipCardNo is the key for the card number in both overloads, and the callback
			// receives the String result.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo});
			base.Invoke("VipCardId", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="vipCardNo">数据参数</param>
		/// <returns>返回值</returns>
		public System.String VipCardId(System.String vipCardNo) {
			// Returns the string from Invoke<String> directly; the proxy keeps no copy of the
			// result.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo});
			return base.Invoke<System.String>("VipCardId", invokeParams);
		}
	}
}
