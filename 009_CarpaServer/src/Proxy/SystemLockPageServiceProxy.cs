/*
 * Proxy for lock-screen calls: updating a time, logging in with a password, reading a
 * custom-config flag and logging out. Each call sends its method name and a HashObject of
 * arguments. GetCustomConfigUser is offered in both callback and returning forms.
 */
namespace CarpaServer.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class SystemLockPageServiceProxy : Carpa.Net.PageServiceProxy {
		
		public SystemLockPageServiceProxy() : 
				base("CarpaServer/CarpaServer.SystemLockPageService.ajax") {
		}
		
		/// <summary>
		/// time is typed object, so whatever value the caller passes is sent as is under "time".
		/// </summary>
		public void UpdateLockScreenTime(object time, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("UpdateLockScreenTime", new HashObject(new string[] {
							"time"}, 
					new object[] {
							time}), onSuccess, null);
		}
		
		public void UserLogin(string pwd, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("UserLogin", new HashObject(new string[] {
							"pwd"}, 
					new object[] {
							pwd}), onSuccess, null);
		}
		
		public void GetCustomConfigUser(WebServiceSucceedEventHandler<bool> onSuccess) {
			// A call with no arguments still passes an empty HashObject built from two zero-length
			// arrays.
			this.Invoke<bool>("GetCustomConfigUser", new HashObject(new string[0], new object[0]), onSuccess, null);
		}
		
		public bool GetCustomConfigUser() {
			return this.Invoke<bool>("GetCustomConfigUser", new HashObject(new string[0], new object[0]));
		}
		
		public void Logout(WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("Logout", new HashObject(new string[0], new object[0]), onSuccess, null);
		}
	}
}
