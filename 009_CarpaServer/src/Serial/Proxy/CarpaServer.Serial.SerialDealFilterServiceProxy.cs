/*
 * Forwards a single operation, AddMuiSerial, which sends the whole obj as one named argument and
 * delivers the string reply only through onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Serial.Proxy{
	public class SerialDealFilterServiceProxy:PageServiceProxy{
		public SerialDealFilterServiceProxy():base("CarpaServer/CarpaServer.Serial.SerialDealFilterService.ajax"){}
		public void AddMuiSerial(IHashObject obj,WebServiceSucceedEventHandler<string> onSuccess){
			const string method="AddMuiSerial";
			string[] p=new string[]{"obj"};
			object[] v=new object[]{obj};
			this.Invoke<string>(method,new HashObject(p,v),onSuccess,null);
		}
	}
}
