/*
 * Proxy for the UserNavSet page service with one call, SaveConfig, which nests the caller's hash
 * object under "data" and reports completion only through onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class UserNavSetServiceProxy : Carpa.Net.PageServiceProxy {
		public UserNavSetServiceProxy() : base("CarpaServer/CarpaServer.Service.UserNavSetService.ajax") { }
		public void SaveConfig(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			Carpa.Collections.IHashObject data1 = new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data });
			Invoke("SaveConfig", data1, onSuccess, null);
		}
	}
}
