/*
 * Proxy for the InnerInStockTranService page service, built on GoodsBillServiceProxy instead of
 * PageServiceProxy so it takes on that class's members. It adds print-data retrieval, a
 * cargo-space query for detail rows and a default row-and-column lookup. The first and last of
 * these are also offered as synchronous overloads that return the hash directly.
 */
using CarpaServer.Vch.Proxy;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy {
	/// <summary>
	/// 服务代理类：InnerInStockTranServiceProxy
	/// </summary>
	public class InnerInStockTranServiceProxy : GoodsBillServiceProxy {
		/// <summary>
		/// Passes this service's address string to the GoodsBillServiceProxy constructor.
		/// </summary>
		public InnerInStockTranServiceProxy() : base("CarpaServer/CarpaServer.Stock.InnerInStockTranService.ajax") { }
		/// <summary>
		///取单据打印数据
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void GetStockPrintInfo(Carpa.Collections.IHashObject stockInfo, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				Invoke<Carpa.Collections.IHashObject>(
					"GetStockPrintInfo",
					new HashObject(new string[]{"stockInfo"}, new object[]{stockInfo}),
					onSuccess);
			}
		/// <summary>
		///取单据打印数据(同步接口)
		/// </summary>
		public Carpa.Collections.IHashObject GetStockPrintInfo(Carpa.Collections.IHashObject stockInfo) {
				return Invoke<Carpa.Collections.IHashObject>(
					"GetStockPrintInfo",
					new HashObject(new string[]{"stockInfo"}, new object[]{stockInfo}));
			}
		/// <summary>
		///新出库转移
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void StockOutChangeQueryCargoSpace(System.Collections.IList detail, string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
				// Sends the detail list and the ktypeid together, and the callback receives a list
				// in reply.
				Invoke<System.Collections.IList>(
					"StockOutChangeQueryCargoSpace",
					new HashObject(new string[]{"detail", "ktypeid"}, new object[]{detail, ktypeid}),
					onSuccess);
			}
		/// <summary>
		///取仓位默认行列
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void GetRowInCargoSpace(string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				Invoke<Carpa.Collections.IHashObject>(
					"GetRowInCargoSpace",
					new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}),
					onSuccess);
			}
		/// <summary>
		///取仓位默认行列(同步接口)
		/// </summary>
		public Carpa.Collections.IHashObject GetRowInCargoSpace(string ktypeid) {
				// Synchronous counterpart of GetRowInCargoSpace: it uses the same method name and
				// key, and the result is returned rather than passed to a callback.
				return Invoke<Carpa.Collections.IHashObject>(
					"GetRowInCargoSpace",
					new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}));
			}
	}
}
