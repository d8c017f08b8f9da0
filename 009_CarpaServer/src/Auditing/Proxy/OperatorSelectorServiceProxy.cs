/*
 * Page service proxy for the Auditing OperatorSelectorService endpoint that looks up full names
 * for an id list. Each method wraps its idlist string in a HashObject under the key "idlist" and
 * passes the remote method name to the inherited Invoke. getEmployeeFullName has a callback form
 * and a form that returns the string directly.
 */
namespace CarpaServer.Auditing.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class OperatorSelectorServiceProxy : PageServiceProxy
	{
 public OperatorSelectorServiceProxy() : base("CarpaServer/CarpaServer.Auditing.OperatorSelectorService.ajax")
 {
 }
		public void GetFullName(string idlist, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			var p = new HashObject(new string[] { "idlist",
}, new object[] { idlist,
});
			Invoke<System.String>("GetFullName",p, onSuccess);
		}
		/// <summary>
		/// Unlike GetFullName, this callback form passes null as a fourth argument to Invoke.
		/// </summary>
		public void getEmployeeFullName(string idlist, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("getEmployeeFullName",new Carpa.Collections.HashObject(new string[] { "idlist" },new object[] { idlist }),onSuccess,null);
		}

		/// <summary>
		/// Returning form: the string comes back as the value of Invoke instead of through
		/// onSuccess.
		/// </summary>
		public string getEmployeeFullName(string idlist)
		{
			return Invoke<string>("getEmployeeFullName",new Carpa.Collections.HashObject(new string[] { "idlist" },new object[] { idlist }));
		}
	}
}
