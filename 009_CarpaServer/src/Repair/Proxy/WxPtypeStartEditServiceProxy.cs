/*
 * Page service proxy for the Repair WxPtypeStartEditService endpoint. Its Save call nests an
 * IHashObject under the key "obj" and receives a Boolean through onSuccess.
 */
namespace CarpaServer.Repair.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class WxPtypeStartEditServiceProxy : PageServiceProxy
	{
 public WxPtypeStartEditServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxPtypeStartEditService.ajax")
 {
 }
		public void Save(IHashObject obj, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
}, new object[] { obj,
});
			Invoke<System.Boolean>("Save",p, onSuccess);
		}
	}
}
