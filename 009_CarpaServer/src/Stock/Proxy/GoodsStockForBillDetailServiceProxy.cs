/*
 * Proxy for GoodsStockForBillDetailService, identical in shape to
 * AllPowerChangeStatForBillDetailServiceProxy: FzGetBefQty takes either a callback or returns an
 * IHashObject directly. The two proxies differ only in the service address.
 */
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// GoodsStockForBillDetailService 的服务代理类
	/// </summary>
	public class GoodsStockForBillDetailServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造GoodsStockForBillDetailService服务的代理
		/// </summary>
		public GoodsStockForBillDetailServiceProxy() :base("CarpaServer/CarpaServer.Stock.GoodsStockForBillDetailService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="ToGetBefQty">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void FzGetBefQty(Carpa.Collections.IHashObject ToGetBefQty, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The callback receives an IHashObject, and the key name ToGetBefQty is sent exactly
			// as spelled.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"ToGetBefQty"}, new object[]{ToGetBefQty});
			base.Invoke("FzGetBefQty", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="ToGetBefQty">数据参数</param>
		/// <returns>返回值</returns>
		public Carpa.Collections.IHashObject FzGetBefQty(Carpa.Collections.IHashObject ToGetBefQty) {
			// A fresh HashObject is built on every call, so the proxy keeps no parameter state
			// between calls.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"ToGetBefQty"}, new object[]{ToGetBefQty});
			return base.Invoke<Carpa.Collections.IHashObject>("FzGetBefQty", invokeParams);
		}
	}
}
