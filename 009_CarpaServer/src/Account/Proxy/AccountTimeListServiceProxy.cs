/*
 * Client proxy for the AccountTimeListService ajax path with one remote call,
 * GetAccountTimeConfig, offered in a callback form and a direct-return form; both pass an empty
 * HashObject and yield an IHashObject.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class AccountTimeListServiceProxy : PageServiceProxy
	{
		public AccountTimeListServiceProxy():
			base("CarpaServer/CarpaServer.Account.AccountTimeListService.ajax")
		{
		}
		
		public void GetAccountTimeConfig (WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetAccountTimeConfig", new HashObject(), onSuccess, null);
		}
		
		public IHashObject GetAccountTimeConfig ()
		{
			return this.Invoke<IHashObject>("GetAccountTimeConfig", new HashObject());
		}
	}
}
