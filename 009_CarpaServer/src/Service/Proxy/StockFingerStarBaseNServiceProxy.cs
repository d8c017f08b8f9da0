/*
 * Client proxy for the StockFingerStarBaseNService page service, covering product lookup, adding a
 * record, product and stock-count queries, stock ledger queries and a decimal rate. ItemProduct,
 * GoodsNumProduct and Account each come as a pair: a callback overload, and a synchronous overload
 * that sends the same method name and keys and returns the bool. Every call wraps its arguments in
 * a HashObject keyed by parameter name before passing them to the inherited Invoke.
 */
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	/// <summary>
	/// 服务代理类：StockFingerStarBaseNServiceProxy
	/// </summary>
	public class StockFingerStarBaseNServiceProxy : Carpa.Net.PageServiceProxy {
		public StockFingerStarBaseNServiceProxy() : base("CarpaServer/CarpaServer.Service.StockFingerStarBaseNService.ajax") { }
		/// <summary>
		///取商品信息
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void GetItemInfo(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				// The product id goes under the key "ptypeid", and the callback receives the
				// returned hash.
				Invoke<Carpa.Collections.IHashObject>(
					"GetItemInfo",
					new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}),
					onSuccess);
			}
		/// <summary>
		///新增
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void Add(Carpa.Collections.IHashObject bdata, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				Invoke<Carpa.Collections.IHashObject>(
					"Add",
					new HashObject(new string[]{"bdata"}, new object[]{bdata}),
					onSuccess);
			}
		/// <summary>
		///商品资料查询
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void ItemProduct(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				Invoke<bool>(
					"ItemProduct",
					new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}),
					onSuccess);
			}
		/// <summary>
		///商品资料查询(同步接口)
		/// </summary>
		public bool ItemProduct(string ptypeid) {
				// Blocks until the result arrives and returns the bool instead of taking a
				// callback; the request matches the callback overload above.
				return Invoke<bool>(
					"ItemProduct",
					new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}));
			}
		/// <summary>
		///库存数查询
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void GoodsNumProduct(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				Invoke<bool>(
					"GoodsNumProduct",
					new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}),
					onSuccess);
			}
		/// <summary>
		///库存数查询(同步接口)
		/// </summary>
		public bool GoodsNumProduct(string ptypeid) {
				return Invoke<bool>(
					"GoodsNumProduct",
					new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}));
			}
		/// <summary>
		///库存账查询
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void Account(string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				// This call keys on "ktypeid" rather than the "ptypeid" used by the product
				// queries.
				Invoke<bool>(
					"Account",
					new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}),
					onSuccess);
			}
		/// <summary>
		///库存账查询(同步接口)
		/// </summary>
		public bool Account(string ktypeid) {
				return Invoke<bool>(
					"Account",
					new HashObject(new string[]{"ktypeid"}, new object[]{ktypeid}));
			}
		/// <summary>
		///取值
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void NqtyRate(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess) {
				// The callback receives the result as a decimal, and no synchronous overload
				// exists for this call.
				Invoke<decimal>(
					"NqtyRate",
					new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}),
					onSuccess);
			}
	}
}
