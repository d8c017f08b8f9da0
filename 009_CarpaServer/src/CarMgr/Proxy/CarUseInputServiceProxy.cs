/*
 * Forwards one asynchronous lookup to the CarUseInputService endpoint.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.CarMgr.Proxy {
	public class CarUseInputServiceProxy : Carpa.Net.PageServiceProxy {
		public CarUseInputServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.CarUseInputService.ajax") {
		}

		public void SelectCar(string platenumber, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// The plate number is sent under the key platenumber, and the reply reaches onSuccess
			// as an IList.
			base.Invoke<System.Collections.IList>("SelectCar", new HashObject(new string[] { "platenumber" }, new object[] { platenumber }), onSuccess, null);
		}
	}
}
