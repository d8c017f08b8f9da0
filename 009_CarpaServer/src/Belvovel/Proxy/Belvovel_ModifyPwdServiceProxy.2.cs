/*
 * Client proxy for the Belvovel_ModifyPwdService endpoint with one remote call, ModifyPwd, in a
 * callback form and a returning form. Both forms send the caller's IHashObject under the key
 * "data" and get an IHashObject back.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Belvovel.Proxy {
	public class Belvovel_ModifyPwdServiceProxy : PageServiceProxy {
		public Belvovel_ModifyPwdServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.Belvovel_ModifyPwdService.ajax") { }
		public void ModifyPwd(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {Invoke<Carpa.Collections.IHashObject>("ModifyPwd", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);}
		public Carpa.Collections.IHashObject ModifyPwd(Carpa.Collections.IHashObject data) {return Invoke<Carpa.Collections.IHashObject>("ModifyPwd", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));}
	}
}
