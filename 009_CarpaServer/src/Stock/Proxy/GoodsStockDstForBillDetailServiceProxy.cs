/*
 * Wraps FzGetBefQty on the GoodsStockDstForBillDetailService, which sends one IHashObject and gets
 * one back, either through a callback or as a direct return.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	public class GoodsStockDstForBillDetailServiceProxy : PageServiceProxy
	{
		public GoodsStockDstForBillDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.GoodsStockDstForBillDetailService.ajax"){}
		
		public void FzGetBefQty(IHashObject ToGetBefQty, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("FzGetBefQty", new HashObject(new string[]{"ToGetBefQty"}, new object[]{ToGetBefQty}), onSuccess, null);
		}
		/// <summary>
		/// The caller's map is nested as a single value under the key ToGetBefQty, rather than
		/// being sent as the argument map itself.
		/// </summary>
		public IHashObject FzGetBefQty(IHashObject ToGetBefQty)
		{
			return Invoke<IHashObject>("FzGetBefQty", new HashObject(new string[]{"ToGetBefQty"}, new object[]{ToGetBefQty}));
		}
	}
}
