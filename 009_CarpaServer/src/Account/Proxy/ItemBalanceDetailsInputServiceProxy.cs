/*
 * Client proxy for ItemBalanceDetailsInputService: GetItem asks for a list for an stypeid, and
 * GetItemNames asks for a string for an ids string, both through success callbacks.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// ItemBalanceDetailsInputServiceProxy
	/// </summary>
	public class ItemBalanceDetailsInputServiceProxy : PageServiceProxy
	{
		public ItemBalanceDetailsInputServiceProxy() : base("CarpaServer/CarpaServer.Account.ItemBalanceDetailsInputService.ajax") { }
		
		
		// GetItem
		public void GetItem(string stypeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			this.Invoke("GetItem", new Carpa.Collections.HashObject(new string[]{"stypeid"},new object[] {stypeid}), onSuccess);
		}
		
		
		// GetItemNames
		public void GetItemNames(string ids, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The ids travel as one string, so the caller must format any several ids into it
			// before the call.
			this.Invoke("GetItemNames", new Carpa.Collections.HashObject(new string[]{"ids"},new object[] {ids}), onSuccess);
		}
		
	}
}
