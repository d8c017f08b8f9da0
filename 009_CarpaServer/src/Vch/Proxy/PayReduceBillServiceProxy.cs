/*
 * Extends MoneyBillServiceProxy with IfValidateAccount, which takes no arguments and yields a bool
 * either to a callback or as the return value.
 */
namespace CarpaServer.Vch.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PayReduceBillServiceProxy : CarpaServer.Vch.Proxy.MoneyBillServiceProxy {
		
		public PayReduceBillServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.PayReduceBillService.ajax") {
		}
		
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("IfValidateAccount", new HashObject(new string[0], new object[0]), onSuccess, null);
		}
		
		/// <summary>
		/// Sends the same empty HashObject as the callback form and returns the bool directly.
		/// </summary>
		public bool IfValidateAccount() {
			return this.Invoke<bool>("IfValidateAccount", new HashObject(new string[0], new object[0]));
		}
	}
}
