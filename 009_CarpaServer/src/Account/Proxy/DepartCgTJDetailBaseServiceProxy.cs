/*
 * Wraps calls to the DepartCgTJDetailBaseService page service. Each method packs its arguments
 * into a HashObject built from a key array and a value array, paired by position, and passes it
 * with the remote method name to the inherited Invoke. SetReconciliation comes in a callback form
 * and in a form that returns the int result directly.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy {
	/// <summary>
	/// 服务代理类：DepartCgTJDetailBaseServiceProxy
	/// </summary>
	public class DepartCgTJDetailBaseServiceProxy : Carpa.Net.PageServiceProxy {
		public DepartCgTJDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.DepartCgTJDetailBaseService.ajax") { }
			/// <summary>
			///设置应收对账
			/// </summary>
			/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
			public void SetReconciliation(string billnumberid, string billtype, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
				Invoke<int>(
					"SetReconciliation",
					new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}),
					onSuccess);
			}
			/// <summary>
			///设置应收对账(同步接口)
			/// </summary>
			public int SetReconciliation(string billnumberid, string billtype) {
				// Sends the same request as the callback overload above, but the int result is
				// returned to the caller instead of being delivered to a callback.
				return Invoke<int>(
					"SetReconciliation",
					new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}));
			}
			/// <summary>
			///应收标记对账
			/// </summary>
			/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
			public void doDetailsMarkReconciliation(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				// The whole parameter hash travels under the single key "par", and the callback
				// receives a bool.
				Invoke<bool>(
					"doDetailsMarkReconciliation",
					new HashObject(new string[]{"par"}, new object[]{par}),
					onSuccess);
			}
		}
	}
