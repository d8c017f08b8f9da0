/*
 * Client proxy for the DiyDetailService endpoint with FindAllProductByFullName in callback and
 * returning forms. What is sent is the billnumberid string under the key "billnumberid", and the
 * result is a non-generic IList.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Test.DiyUi.Proxy {
	public class DiyDetailServiceProxy : PageServiceProxy {
		public DiyDetailServiceProxy() : base("CarpaServer/CarpaServer.Test.DiyUi.DiyDetailService.ajax") { }
		public void FindAllProductByFullName(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {Invoke<System.Collections.IList>("FindAllProductByFullName", new Carpa.Collections.HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess);}
		public System.Collections.IList FindAllProductByFullName(string billnumberid) {return Invoke<System.Collections.IList>("FindAllProductByFullName", new Carpa.Collections.HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }));}
	}
}
