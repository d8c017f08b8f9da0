/*
 * Calls the menu utilities service for start-up checks. These cover starting the report service
 * for a named database, testing activation, and a V3 billing check and initialisation. Each
 * returns a bool in callback or blocking form. Only ReportServer sends a parameter; the others
 * send an empty HashObject.
 */
namespace CarpaServer.Vch.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class MenuUtilsProxy : PageServiceProxy {
		public MenuUtilsProxy() : base("CarpaServer/CarpaServer.Vch.MenuUtils.ajax") {
		}
		
		/*报表服务启动*/
		public void ReportServer(string dbname, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The cast passes dbname to the HashObject constructor as a single object value.
			this.Invoke<bool>("ReportServer", new HashObject(new string[] {"dbname"}, (object)dbname), onSuccess, null);
		}
		
		/*报表服务启动*/
		public bool ReportServer(string dbname) {
			return this.Invoke<bool>("ReportServer", new HashObject(new string[] {"dbname"}, (object)dbname));
		}
		
		/*未激活判定*/
		public void IsActived(WebServiceSucceedEventHandler<bool> onSuccess) {
			// Nothing is sent with the call, and the bool reply is the whole answer.
			this.Invoke<bool>("IsActived", new HashObject(), onSuccess, null);
		}
		
		/*未激活判定*/
		public bool IsActived() {
			return this.Invoke<bool>("IsActived", new HashObject());
		}
		
		/*是否是V3扣费方式成功*/
		public void V3Account(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("V3Account", new HashObject(), onSuccess, null);
		}
		
		/*是否是V3扣费方式成功*/
		public bool V3Account() {
			return this.Invoke<bool>("V3Account", new HashObject());
		}
		
		/*v3每次登录初始化V3_UFIDA_VERSION*/
		public void V3Ini(WebServiceSucceedEventHandler<bool> onSuccess) {
			// Returns the server's true or false; nothing is sent with the call.
			this.Invoke<bool>("V3Ini", new HashObject(), onSuccess, null);
		}
		
		/*v3每次登录初始化V3_UFIDA_VERSION*/
		public bool V3Ini() {
			return this.Invoke<bool>("V3Ini", new HashObject());
		}
	}
}
