/*
 * Asynchronous proxy that hands page parameters to the remote GetEtypeAll operation and passes the
 * returned IList to a callback.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy {
	/// <summary>
	/// 会计科目多选页面服务 BillEtypeMultSelectorService WEB服务代理
	/// </summary>
	public class BillEtypeMultSelectorServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BillEtypeMultSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BillEtypeMultSelectorService.ajax") {
		}
		
		/// <summary>
		/// 得到对应的会计科目(带单位)
		/// </summary>
		/// <param name="pageParams"></param>
		/// <param name="onSuccess"></param>
		public void GetEtypeAll(Carpa.Collections.IHashObject pageParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// pageParams goes in whole as the single value under the key pageParams, and there is
			// no blocking overload.
			this.Invoke<System.Collections.IList>(
				"GetEtypeAll", new Carpa.Collections.HashObject(new string[]{"pageParams"}, new object[]{pageParams}), onSuccess, null
			);
		}
	}
}
