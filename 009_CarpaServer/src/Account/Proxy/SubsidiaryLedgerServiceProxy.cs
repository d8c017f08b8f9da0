/*
 * Client proxy for the SubsidiaryLedgerService endpoint. It fetches ledger rows for a parameter
 * object, resolves a vgid from a name, finds a period number from a date string, and fetches
 * account data. The first three come in callback and blocking pairs that send the same method name
 * and key.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
namespace CarpaServer.Account.Proxy {
	public class SubsidiaryLedgerServiceProxy : PageServiceProxy {
		public SubsidiaryLedgerServiceProxy() : base("CarpaServer/CarpaServer.Account.SubsidiaryLedgerService.ajax") { }
		public void GetDataSource(IHashObject o, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList >("GetDataSource", new HashObject(new string[] {"o"}, o), onSuccess);
		}
		public IList GetDataSource(IHashObject o) {
			return this.Invoke<IList >("GetDataSource", new HashObject(new string[] {"o"}, o));
		}
		public void GetVgid(string vgidName, WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetVgid", new HashObject(new string[] {"vgidName"}, vgidName), onSuccess);
		}
		public string GetVgid(string vgidName) {
			return this.Invoke<string>("GetVgid", new HashObject(new string[] {"vgidName"}, vgidName));
		}
		public void GetFperiodByDate(string date, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("GetFperiodByDate", new HashObject(new string[] {"date"}, date), onSuccess);
		}
		public int GetFperiodByDate(string date) {
			return this.Invoke<int>("GetFperiodByDate", new HashObject(new string[] {"date"}, date));
		}

		/// <summary>
		/// Blocking only, with no callback form; it calls base.Invoke with an explicit object
		/// array, which builds the same one-key argument object as the params calls in the other
		/// methods.
		/// </summary>
		public System.Collections.IList GetAccountData(Carpa.Collections.IHashObject resultData)
		{
			return base.Invoke<System.Collections.IList>("GetAccountData", new Carpa.Collections.HashObject(new string[] { "resultData" }, new object[] { resultData }));
		}
	}
}
