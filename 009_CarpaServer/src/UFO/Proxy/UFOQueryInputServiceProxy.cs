/*
 * Client proxy for the UFOQueryInputService endpoint with GetFyearOrFperiod in callback and
 * returning forms. Both forms send the caller's IHashObject under the key "par" and expect an
 * IHashObject in return, which the callback form hands to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.UFO.Proxy {
	public class UFOQueryInputServiceProxy : PageServiceProxy {
		public UFOQueryInputServiceProxy() : base("CarpaServer/CarpaServer.UFO.UFOQueryInputService.ajax") { }
		public void GetFyearOrFperiod(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {Invoke<Carpa.Collections.IHashObject>("GetFyearOrFperiod", new Carpa.Collections.HashObject(new string[] { "par" }, new object[] { par }), onSuccess);}
		public Carpa.Collections.IHashObject GetFyearOrFperiod(Carpa.Collections.IHashObject par) {return Invoke<Carpa.Collections.IHashObject>("GetFyearOrFperiod", new Carpa.Collections.HashObject(new string[] { "par" }, new object[] { par }));}
	}
}
