/*
 * Exposes two operations of a service at a fixed path, packing arguments into a HashObject and
 * calling the inherited Invoke. GetSerial answers only through its callback, while GetStypeid has
 * both a callback form and one that returns the string.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Repair.Proxy{
	public class WxStockInitBaseServiceProxy:PageServiceProxy{
		public WxStockInitBaseServiceProxy():base("CarpaServer/CarpaServer.Repair.WxStockInitBaseService.ajax"){}
		public void GetSerial(IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="GetSerial";
			string[] p=new string[]{"obj"};
			object[] v=new object[]{obj};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public void GetStypeid(string ktypeid,WebServiceSucceedEventHandler<string> onSuccess){
			const string method="GetStypeid";
			string[] p=new string[]{"ktypeid"};
			object[] v=new object[]{ktypeid};
			this.Invoke<string>(method,new HashObject(p,v),onSuccess,null);
		}
		/// <summary>
		/// Sends the same request as the callback overload above, but the string comes back as the
		/// return value instead of through a handler.
		/// </summary>
		public string GetStypeid(string ktypeid){
			const string method="GetStypeid";
			string[] p=new string[]{"ktypeid"};
			object[] v=new object[]{ktypeid};
			return this.Invoke<string>(method,new HashObject(p,v));
		}
	}
}
