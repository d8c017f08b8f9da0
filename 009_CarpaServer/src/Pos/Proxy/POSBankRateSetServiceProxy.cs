/*
 * Saves one IHashObject under the key "data" and reports the int result of the call to onSuccess.
 */
namespace CarpaServer.Pos.Proxy {

	public class POSBankRateSetServiceProxy : Carpa.Net.PageServiceProxy {

		public POSBankRateSetServiceProxy() : base("CarpaServer/CarpaServer.Pos.POSBankRateSetService.ajax") {}

		public void SaveData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("SaveData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
		}
	}
}
