/*
 * Proxy for SizeGroupService exposing four asynchronous calls. Each builds a HashObject whose key
 * strings sit at the same index as their values and passes it, with the remote method name, to the
 * inherited Invoke. Results come back through the callback typed per call: a String for FzGetPath,
 * a Boolean for Delete and BranchType, and an Int32 for SaveOrder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// SizeGroupService 的服务代理类
	/// </summary>
	public class SizeGroupServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造SizeGroupService服务的代理
		/// </summary>
		public SizeGroupServiceProxy() :base("CarpaServer/CarpaServer.Base.SizeGroupService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// </summary>
		/// <param name="mode">数据参数</param>
		/// <param name="typeid">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void FzGetPath(System.String mode, System.String typeid, WebServiceSucceedEventHandler<System.String> onSuccess) {
			// mode and typeid are both strings, so swapping them at a call site still compiles and
			// sends each value under the other's key.
			HashObject invokeParams = new HashObject(new string[]{"mode", "typeid"}, new object[]{mode, typeid});
			base.Invoke("FzGetPath", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// </summary>
		/// <param name="obj">数据参数</param>
		/// <param name="pagerId">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void Delete(Carpa.Collections.IHashObject obj, System.String pagerId, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			// obj and pagerId go out as two separate keys rather than as one combined object.
			HashObject invokeParams = new HashObject(new string[]{"obj", "pagerId"}, new object[]{obj, pagerId});
			base.Invoke("Delete", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <param name="mode">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void SaveOrder(System.Collections.IList data, System.String mode, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data", "mode"}, new object[]{data, mode});
			base.Invoke("SaveOrder", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// </summary>
		/// <param name="BaseType">数据参数</param>
		/// <param name="typeid">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void BranchType(System.String BaseType, System.String typeid, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			// The key is spelled BaseType with a capital B, matching the parameter, and key case
			// is sent exactly as written.
			HashObject invokeParams = new HashObject(new string[]{"BaseType", "typeid"}, new object[]{BaseType, typeid});
			base.Invoke("BranchType", invokeParams, onSuccess);
		}
	}
}
