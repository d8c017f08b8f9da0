/*
 * Wraps the remote RegisterMerchant call in two forms that send the same one-entry HashObject
 * keyed "data": one hands an IHashObject result to a callback with no failure handler, the other
 * returns it directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy
{
	public class RegisterServiceProxy : PageServiceProxy
	{
		public RegisterServiceProxy()
			: base("CarpaServer/CarpaServer.Belvovel.RegisterService.ajax")
		{
		}

		public void RegisterMerchant(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("RegisterMerchant", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public IHashObject RegisterMerchant(IHashObject data)
		{
			return base.Invoke<IHashObject>("RegisterMerchant", new HashObject(new string[] { "data" }, new object[] { data }));
		}
	}
}
