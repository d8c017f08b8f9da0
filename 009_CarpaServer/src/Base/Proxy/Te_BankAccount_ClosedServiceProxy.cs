/*
 * Wraps the remote Save call on the Te_BankAccount_ClosedService ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class Te_BankAccount_ClosedServiceProxy : PageServiceProxy
	{
		public Te_BankAccount_ClosedServiceProxy() : base("CarpaServer/CarpaServer.Base.Te_BankAccount_ClosedService.ajax")
		{}
		public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Sends data under the key "data"; the handler's type argument declares an int result.
			Invoke("Save", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
	}
}
