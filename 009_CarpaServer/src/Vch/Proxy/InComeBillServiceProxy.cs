/*
 * Proxy for the InComeBillService endpoint built on MoneyBillServiceProxy; it adds
 * IfValidateAccount in callback and blocking forms, and neither form sends any arguments.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class InComeBillServiceProxy : MoneyBillServiceProxy {
		public InComeBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.InComeBillService.ajax") { }
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess);
		}
		public bool IfValidateAccount() {
			return this.Invoke<bool>("IfValidateAccount", new HashObject());
		}
	}
}
