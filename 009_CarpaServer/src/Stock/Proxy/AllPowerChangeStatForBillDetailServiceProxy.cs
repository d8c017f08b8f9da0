/*
 * Proxy for AllPowerChangeStatForBillDetailService offering FzGetBefQty in a callback form and a
 * returning form. Both send the IHashObject under the key ToGetBefQty and produce an IHashObject.
 */
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// AllPowerChangeStatForBillDetailService 的服务代理类
	/// </summary>
	public class AllPowerChangeStatForBillDetailServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造AllPowerChangeStatForBillDetailService服务的代理
		/// </summary>
		public AllPowerChangeStatForBillDetailServiceProxy() :base("CarpaServer/CarpaServer.Stock.AllPowerChangeStatForBillDetailService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="ToGetBefQty">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void FzGetBefQty(Carpa.Collections.IHashObject ToGetBefQty, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The key and the method name are literal strings, independent of the C# parameter
			// name.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"ToGetBefQty"}, new object[]{ToGetBefQty});
			base.Invoke("FzGetBefQty", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="ToGetBefQty">数据参数</param>
		/// <returns>返回值</returns>
		public Carpa.Collections.IHashObject FzGetBefQty(Carpa.Collections.IHashObject ToGetBefQty) {
			// Returns the result of Invoke<IHashObject> unchanged, so callers get null if that
			// call yields null.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"ToGetBefQty"}, new object[]{ToGetBefQty});
			return base.Invoke<Carpa.Collections.IHashObject>("FzGetBefQty", invokeParams);
		}
	}
}
