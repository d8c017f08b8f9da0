using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy{
	/// <summary>
	/// Inherits the money bill calls from MoneyBillServiceProxy and adds only the account check.
	/// </summary>
	public class FixedBuyBillServiceProxy:MoneyBillServiceProxy{
		public FixedBuyBillServiceProxy():base("CarpaServer/CarpaServer.Vch.FixedBuyBillService.ajax"){}
		/// <summary>
		/// Sends an empty argument map; the answer depends only on server-side state.
		/// </summary>
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess){
			const string method="IfValidateAccount";
			this.Invoke<bool>(method,new HashObject(),onSuccess,null);
		}
		public bool IfValidateAccount(){
			const string method="IfValidateAccount";
			return this.Invoke<bool>(method,new HashObject());
		}
	}
}
