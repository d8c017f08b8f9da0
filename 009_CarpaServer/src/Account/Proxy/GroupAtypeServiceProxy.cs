/*
 * Client-side proxy that sends one asynchronous call, ChangGroupAtypeDetail, to the
 * GroupAtypeService address given to the base constructor, passing a list and receiving an Int32
 * through the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// GroupAtypeService 的服务代理类
	/// </summary>
	public class GroupAtypeServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造GroupAtypeService服务的代理
		/// </summary>
		public GroupAtypeServiceProxy() :base("CarpaServer/CarpaServer.Account.GroupAtypeService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void ChangGroupAtypeDetail(System.Collections.IList data, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// The key "data" is the literal name sent with the list, so renaming the C# parameter
			// does not change what goes out.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data});
			base.Invoke("ChangGroupAtypeDetail", invokeParams, onSuccess);
		}
	}
}
