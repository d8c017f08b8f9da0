/*
 * Asynchronous client proxy for two bank-account operations. Each wraps the caller's par hash
 * under the single key par and passes an int result to onSuccess; neither has a blocking overload.
 */
using Carpa.Collections;

namespace CarpaServer.Base.Proxy {
	/// <summary>
	/// 银行账户 Te_BankAccountListService WEB服务代理
	/// </summary>
	public class Te_BankAccountListServiceProxy : Carpa.Net.PageServiceProxy {
		
		public Te_BankAccountListServiceProxy() : base("CarpaServer/CarpaServer.Base.Te_BankAccountListService.ajax") {
		}
		
		/// <summary>
		/// 更改指定的账户余额状态
		/// </summary>
		/// <param name="par">par</param>
		/// <param name="onSuccess"></param>
		public void DoSelectBalance(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			// par is nested as one value, so the new HashObject holds one entry whose value is the
			// caller's hash, not par's own entries.
			this.Invoke<int>(
				"DoSelectBalance", new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 标记银行账户为删除
		/// </summary>
		/// <param name="par">par</param>
		/// <param name="onSuccess"></param>
		public void DoDeleted(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>(
				"DoDeleted", new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null
			);
		}
	}
}
