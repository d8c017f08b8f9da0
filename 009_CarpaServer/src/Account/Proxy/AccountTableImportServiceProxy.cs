/*
 * Client proxy for AccountTableImportService, covering grid loading, a use flag, account import
 * and table info lookups. Each method builds a HashObject from a key array and a value array
 * paired by position, then passes it with the method name and callback to Invoke. ImportAcAccount
 * differs by pulling its three values out of a hash object supplied by the caller.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// AccountTableImportServiceProxy
	/// </summary>
	public class AccountTableImportServiceProxy : PageServiceProxy
	{
		public AccountTableImportServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountTableImportService.ajax") { }

		// GetGridData
		public void GetGridData(int subid, string parid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			this.Invoke("GetGridData", new Carpa.Collections.HashObject(new string[]{"subid", "parid"},new object[] {subid, parid}), onSuccess);
		}
		
		
		// setIsUse
		public void setIsUse(int subId, WebServiceSucceedEventHandler onSuccess)
		{
			// The key is sent as subId, spelled differently from the subid key used by the other
			// methods here, and the spelling goes through unchanged.
			this.Invoke("setIsUse", new Carpa.Collections.HashObject(new string[]{"subId"},new object[] {subId}), onSuccess);
		}

		// ImportAcAccount
		public void ImportAcAccount(Carpa.Collections.IHashObject _params, WebServiceSucceedEventHandler<bool> onSuccess)
		{
            // Only subid, stypeid and dtid are read from _params; any other keys the caller put
            // there are not sent.
            object[] prms = new object[] { _params["subid"], _params["stypeid"], _params["dtid"] };
            string mnd = "ImportAcAccount";
            // The server's ImportAcAccount(subid, stypeid, dtid), taken out of _params.
            string[] tree = new string[] { "subid", "stypeid", "dtid" };
            // The tree and prms arrays have to stay in the same order, because each name is paired
            // with the value at the same index.
            Carpa.Collections.IHashObject obj = new Carpa.Collections.HashObject(tree, prms); 
            Invoke(mnd, obj, onSuccess);
		}

		// Import
        public void Import(System.Collections.IList sub, string stypeids, int subid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The sub list is sent whole under one key, together with the stypeids string and the
			// subid number.
			this.Invoke("Import", new Carpa.Collections.HashObject(new string[]{"sub", "stypeids", "subid"},new object[] {sub, stypeids, subid}), onSuccess);
		}
		
		// GetAcTableInfo
		public void GetAcTableInfo(int acid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("GetAcTableInfo", new Carpa.Collections.HashObject(new string[]{"acid"},new object[] {acid}), onSuccess);
		} 
	}
}
