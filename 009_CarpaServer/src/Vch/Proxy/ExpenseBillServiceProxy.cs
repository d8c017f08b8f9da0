/*
 * Expense-bill proxy built on MoneyBillServiceProxy with its own service path. It adds
 * getLoadedData and an IfValidateAccount pair in callback and blocking forms.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Vch.ExpenseBillService.ajax
    /// </summary>
    public class ExpenseBillServiceProxy : MoneyBillServiceProxy {
        public ExpenseBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.ExpenseBillService.ajax") { }
        
		/// <summary>
		/// Uses the non-generic Invoke and handler, so the callback gets no typed result and only
		/// signals that the call finished.
		/// </summary>
		public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("getLoadedData", new HashObject() , onSuccess, null);
		}
		
		/// <summary>
        /// 根据来往单位(不包括客户) 是否需要验证  应收/应付  j=1
        /// </summary>
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("IfValidateAccount", new HashObject() , onSuccess, null);
		}
		public bool IfValidateAccount() {
			return this.Invoke<bool>("IfValidateAccount", new HashObject());
		}
    }
}
