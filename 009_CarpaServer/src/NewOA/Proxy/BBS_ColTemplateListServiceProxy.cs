/*
 * Page service proxy for the NewOA BBS_ColTemplateListService endpoint with one call, delTemplate.
 * That call nests its IHashObject under the key "obj" and receives a Boolean result through
 * onSuccess.
 */
namespace CarpaServer.NewOA.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class BBS_ColTemplateListServiceProxy : PageServiceProxy
	{
 public BBS_ColTemplateListServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColTemplateListService.ajax")
 {
 }
		public void delTemplate(IHashObject obj, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
}, new object[] { obj,
});
			Invoke<System.Boolean>("delTemplate",p, onSuccess);
		}
	}
}
