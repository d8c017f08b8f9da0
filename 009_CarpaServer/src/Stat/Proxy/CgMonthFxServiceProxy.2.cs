/*
 * GetValue sends a menu name and yields a string array, either through a callback or as the return
 * value.
 */
namespace CarpaServer.Stat.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class CgMonthFxServiceProxy : Carpa.Net.PageServiceProxy {
		
		public CgMonthFxServiceProxy() : 
				base("CarpaServer/CarpaServer.Stat.CgMonthFxService.ajax") {
		}
		
		public void GetValue(string menuname, WebServiceSucceedEventHandler<string[]> onSuccess) {
			this.Invoke<string[]>("GetValue", new HashObject(new string[] {
							"menuname"}, 
					new object[] {
							menuname}), onSuccess, null);
		}
		
		/// <summary>
		/// Returning form of GetValue; it sends the same key and argument as the callback overload.
		/// </summary>
		public string[] GetValue(string menuname) {
			return this.Invoke<string[]>("GetValue", new HashObject(new string[] {
							"menuname"}, 
					new object[] {
							menuname}));
		}
	}
}
