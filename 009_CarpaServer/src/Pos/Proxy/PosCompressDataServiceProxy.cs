/*
 * Client proxy for the POS compress data service. Every call names a database and a kid, and
 * results reach only the onSuccess callback.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy {
	public class PosCompressDataServiceProxy : PageServiceProxy {

		public PosCompressDataServiceProxy() : base("CarpaServer/CarpaServer.Pos.PosCompressDataService.ajax") {
		}

		/// <summary>
		/// The keys "database", "kid" and "posid" go in the one object that the server's
		/// CompressData(hashObject) takes, so their order in the array must line up with the values.
		/// </summary>
		public void CompressData(string database, int kid, int posid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CompressData", new HashObject("hashObject", new HashObject(new string[] { "database", "kid", "posid" }, database, kid, posid)), onSuccess, null);
		}

		/// <summary>
		/// Unlike CompressData, this call sends the same three keys flat at the top level instead
		/// of wrapping them in a nested object under "hashObject".
		/// </summary>
		public void CompressAllData(string database, int kid, int posid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CompressAllData", new HashObject(new string[] { "database", "kid", "posid" }, database, kid, posid), onSuccess, null);
		}

		/// <summary>
		/// The BCP variants send only database and kid, with no posid.
		/// </summary>
		public void BCPCompressData(string database, int kid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("BCPCompressData", new HashObject(new string[] { "database", "kid" }, database, kid), onSuccess, null);
		}

		public void BCPCompressAllData(string database, int kid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("BCPCompressAllData", new HashObject(new string[] { "database", "kid" }, database, kid), onSuccess, null);
		}

		public void GetSidByKid(string database, int kid, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("GetSidByKid", new HashObject(new string[] { "database", "kid" }, database, kid), onSuccess, null);
		}

		/// <summary>
		/// The key "LastPackID" keeps its capitalisation as written, so it must match the server
		/// parameter name exactly. The reply comes back as a hash, not the plain int that
		/// GetSidByKid returns.
		/// </summary>
		public void GetSidByKidAndIfAllPack(string database, int kid, int LastPackID, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetSidByKidAndIfAllPack", new HashObject(new string[] { "database", "kid", "LastPackID" }, database, kid, LastPackID), onSuccess, null);
		}

	}

}
