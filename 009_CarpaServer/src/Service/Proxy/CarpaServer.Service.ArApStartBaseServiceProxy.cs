/*
 * Forwards checks and actions for one service: each method wraps its single id argument in a
 * HashObject under a fixed key and calls the inherited Invoke. IsNotSon and IsbtypeExits each come
 * as a callback and direct-return pair that build identical requests. GetIniFlag and BillToArapIni
 * exist only in callback form.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy{
	public class ArApStartBaseServiceProxy:PageServiceProxy{
		public ArApStartBaseServiceProxy():base("CarpaServer/CarpaServer.Service.ArApStartBaseService.ajax"){}
		public void IsNotSon(string stypeid,WebServiceSucceedEventHandler<bool> onSuccess){
			const string method="IsNotSon";
			string[] p=new string[]{"stypeid"};
			object[] v=new object[]{stypeid};
			this.Invoke<bool>(method,new HashObject(p,v),onSuccess,null);
		}
		public bool IsNotSon(string stypeid){
			const string method="IsNotSon";
			string[] p=new string[]{"stypeid"};
			object[] v=new object[]{stypeid};
			return this.Invoke<bool>(method,new HashObject(p,v));
		}
		public void IsbtypeExits(string btypeid,WebServiceSucceedEventHandler<bool> onSuccess){
			const string method="IsbtypeExits";
			string[] p=new string[]{"btypeid"};
			object[] v=new object[]{btypeid};
			this.Invoke<bool>(method,new HashObject(p,v),onSuccess,null);
		}
		public bool IsbtypeExits(string btypeid){
			const string method="IsbtypeExits";
			string[] p=new string[]{"btypeid"};
			object[] v=new object[]{btypeid};
			return this.Invoke<bool>(method,new HashObject(p,v));
		}
		public void GetIniFlag(string stypeid,WebServiceSucceedEventHandler<bool> onSuccess){
			const string method="GetIniFlag";
			string[] p=new string[]{"stypeid"};
			object[] v=new object[]{stypeid};
			this.Invoke<bool>(method,new HashObject(p,v),onSuccess,null);
		}
		/// <summary>
		/// BillToArapIni uses the non-generic Invoke and handler, so no typed result comes back to
		/// the caller, only the plain onSuccess handler.
		/// </summary>
		public void BillToArapIni(string stypeid,WebServiceSucceedEventHandler onSuccess){
			const string method="BillToArapIni";
			string[] p=new string[]{"stypeid"};
			object[] v=new object[]{stypeid};
			this.Invoke(method,new HashObject(p,v),onSuccess,null);
		}
	}
}
