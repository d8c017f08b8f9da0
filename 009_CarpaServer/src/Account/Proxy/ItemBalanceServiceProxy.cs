/*
 * Client proxy for the ItemBalanceService endpoint; GetItemnids sends a typeid and an stypeid
 * under those key names and hands the string result to the callback.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class ItemBalanceServiceProxy : PageServiceProxy {
		public ItemBalanceServiceProxy() : base("CarpaServer/CarpaServer.Account.ItemBalanceService.ajax") { }
		public void GetItemnids(string typeid, string stypeid, WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetItemnids", new HashObject(new string[] {"typeid", "stypeid"}, typeid, stypeid), onSuccess);
		}
	}
}
