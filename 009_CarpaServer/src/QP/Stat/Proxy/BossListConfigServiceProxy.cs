/*
 * Sends one IHashObject under the key "items", not "data", and passes the int result of Invoke to
 * onSuccess.
 */
namespace CarpaServer.QP.Stat.Proxy {

	public class BossListConfigServiceProxy : Carpa.Net.PageServiceProxy {

		public BossListConfigServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.BossListConfigService.ajax") {}

		public void SaveData(Carpa.Collections.IHashObject items, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("SaveData", new Carpa.Collections.HashObject(new string[] { "items" }, new object[] { items }), onSuccess);
		}
	}
}
