/*
 * Client proxy for AccountStypeInputService with two checks on a stypeids string: CheckStypeIsOpen
 * reports an int through a callback, and CheckStype has both a callback form and a form that
 * returns its string directly.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// AccountStypeInputServiceProxy
	/// </summary>
	public class AccountStypeInputServiceProxy : PageServiceProxy
	{
		public AccountStypeInputServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountStypeInputService.ajax") { }
		
		
		// CheckStypeIsOpen
		public void CheckStypeIsOpen(string stypeids, WebServiceSucceedEventHandler<int> onSuccess)
		{
			this.Invoke("CheckStypeIsOpen", new Carpa.Collections.HashObject(new string[]{"stypeids"},new object[] {stypeids}), onSuccess);
		}
		
		
		// CheckStype
		public void CheckStype(string stypeids, WebServiceSucceedEventHandler<string> onSuccess)
		{
			this.Invoke("CheckStype", new Carpa.Collections.HashObject(new string[]{"stypeids"},new object[] {stypeids}), onSuccess);
		}
		
		// CheckStype
		public string CheckStype(string stypeids)
		{
			// This overload uses the same method name and key as the callback overload and differs
			// only in how the result comes back, so a change to one should be made to the other as
			// well.
			return this.Invoke<string>("CheckStype", new Carpa.Collections.HashObject(new string[]{"stypeids"},new object[] {stypeids}));
		}
		
		
		
	}
}
