/*
 * Proxy for PMOptionEditService with two asynchronous calls, PMUpdate and PMInsert. Both take the
 * same IHashObject under the same key and differ only in the remote method name given to Invoke.
 * Both report an Int32 to the callback.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// PMOptionEditService 的服务代理类
	/// </summary>
	public class PMOptionEditServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造PMOptionEditService服务的代理
		/// </summary>
		public PMOptionEditServiceProxy() :base("CarpaServer/CarpaServer.Base.PMOptionEditService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="pmOptionObj">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void PMUpdate(Carpa.Collections.IHashObject pmOptionObj, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"pmOptionObj"}, new object[]{pmOptionObj});
			base.Invoke("PMUpdate", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="pmOptionObj">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void PMInsert(Carpa.Collections.IHashObject pmOptionObj, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// The packing is the same as in PMUpdate; only the method string on the next line
			// tells the two calls apart.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"pmOptionObj"}, new object[]{pmOptionObj});
			base.Invoke("PMInsert", invokeParams, onSuccess);
		}
	}
}
