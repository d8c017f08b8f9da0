/*
 * Adds calls to those inherited from GoodsBillServiceProxy. IfValidateAccount takes no arguments
 * and comes in callback and returning forms. LoadOldBuyBill and GetKtypeInfo have only the
 * callback form and mix string and int arguments.
 */
namespace CarpaServer.Vch.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class BuyBackBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
		
		public BuyBackBillServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.BuyBackBillService.ajax") {
		}
		
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("IfValidateAccount", new HashObject(new string[0], new object[0]), onSuccess, null);
		}
		
		public bool IfValidateAccount() {
			return this.Invoke<bool>("IfValidateAccount", new HashObject(new string[0], new object[0]));
		}
		
		/// <summary>
		/// billType is an int, so it is boxed into the object array beside the three strings. The
		/// four keys must stay in the same order as their values.
		/// </summary>
		public void LoadOldBuyBill(string oldBillnumberid, int billType, string ktypeid, string ids, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("LoadOldBuyBill", new HashObject(new string[] {
							"oldBillnumberid",
							"billType",
							"ktypeid",
							"ids"}, 
					new object[] {
							oldBillnumberid,
							billType,
							ktypeid,
							ids}), onSuccess, null);
		}
		
		/// <summary>
		/// Keys pair with values by position, so typeid, billtype and contrlName must stay at
		/// matching indexes.
		/// </summary>
		public void GetKtypeInfo(string typeid, int billtype, string contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetKtypeInfo", new HashObject(new string[] {
							"typeid",
							"billtype",
							"contrlName"}, 
					new object[] {
							typeid,
							billtype,
							contrlName}), onSuccess, null);
		}
	}
}
