/*
 * Calls the remote V3SystemLockPageService. Every method names the remote operation with a string,
 * wraps its arguments in a HashObject and calls the inherited Invoke. Results are typed per
 * method: bool, IHashObject or none. Only GetCustomConfigUser also has a blocking overload.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Proxy
{
	public class V3SystemLockPageServiceProxy : PageServiceProxy
	{
		public V3SystemLockPageServiceProxy()  : base("CarpaServer/CarpaServer.V3SystemLockPageService.ajax")
		{
		}

		/// <summary>
		/// time is typed as object, so any value the caller passes is sent as is under the key
		/// "time".
		/// </summary>
		public void UpdateLockScreenTime(object time, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			var method = "UpdateLockScreenTime";
			base.Invoke<bool>(method, new HashObject(new []{"time"}, new object[]{time}), onSuccess, null);
		}
		/// <summary>
		/// The pwd string is passed as given under the key "pwd"; the reply comes back as an
		/// IHashObject.
		/// </summary>
		public void UserLogin(string pwd, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			var method = "UserLogin";
			base.Invoke<IHashObject>(method, new HashObject(new []{"pwd"}, new object[]{pwd}), onSuccess, null);
		}
		public void GetCustomConfigUser(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			var method = "GetCustomConfigUser";
			// The method takes no arguments, so an empty HashObject is sent as the payload.
			base.Invoke<bool>(method, new HashObject(), onSuccess, null);
		}
		public bool GetCustomConfigUser()
		{
			var method = "GetCustomConfigUser";
			// Blocking overload that returns the bool directly instead of through a callback.
			return base.Invoke<bool>(method, new HashObject());
		}
		public void Logout(WebServiceSucceedEventHandler onSuccess)
		{
			var method = "Logout";
			// Uses the untyped handler, so the callback receives no result value.
			base.Invoke(method, new HashObject(), onSuccess, null);
		}
	}
}
