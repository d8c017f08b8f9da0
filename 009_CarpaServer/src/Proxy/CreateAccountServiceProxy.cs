using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Proxy {
	/// <summary>
	/// The page service of the client's CreateAccount page (a new account set from the account
	/// manager): the tray's AddAccountService, which creates account sets and checks their
	/// databases. CarpaServer.Service.Proxy's CreateAccountServiceProxy is the year-end page.
	/// </summary>
	public class CreateAccountServiceProxy : PageServiceProxy {
		public CreateAccountServiceProxy() : base("CarpaServer/CarpaServer.Tray.AddAccountService.ajax") { }

		public bool DataExists(string dbName) {
			return this.Invoke<bool>("DataExists", new HashObject(new[] { "datFileName" }, new object[] { dbName }));
		}

		public void AddAccount(IHashObject pdata, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("AddAccount", new HashObject(new[] { "pdata" }, new object[] { pdata }), onSuccess);
		}

		public void UpdateFinance(string dbname) {
			this.Invoke("UpdateFinance", new HashObject(new[] { "dbname" }, new object[] { dbname }));
		}

		public void UpdateTrade(string dbname, string trade) {
			this.Invoke("UpdateTrade", new HashObject(new[] { "dbname", "trade" }, new object[] { dbname, trade }));
		}
	}
}
