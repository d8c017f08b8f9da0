/*
 * Offers one call, DelSerial, which sends a serial string under "serial" and passes an int result
 * to the callback.
 */
namespace CarpaServer.Serial.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class LendSerialDealServiceProxy : Carpa.Net.PageServiceProxy {
		
		public LendSerialDealServiceProxy() : 
				base("CarpaServer/CarpaServer.Serial.LendSerialDealService.ajax") {
		}
		
		public void DelSerial(string serial, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("DelSerial", new HashObject(new string[] {
							"serial"}, 
					new object[] {
							serial}), onSuccess, null);
		}
	}
}
