/*
 * Page service proxy for the NewOA BBS_PersonalInboxService endpoint with one call, Del. It sends
 * its IHashObject under the key "data" and receives a Boolean through onSuccess.
 */
namespace CarpaServer.NewOA.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class BBS_PersonalInboxServiceProxy : PageServiceProxy
	{
 public BBS_PersonalInboxServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalInboxService.ajax")
 {
 }
		public void Del(IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "data",
}, new object[] { data,
});
			Invoke<System.Boolean>("Del",p, onSuccess);
		}
	}
}
