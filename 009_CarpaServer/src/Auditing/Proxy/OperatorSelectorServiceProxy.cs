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
		/// <summary>
		/// idlist is sent as a single string under "idlist", and one string comes back.
		/// </summary>
		public void GetFullName(string idlist, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			var p = new HashObject(new string[] { "idlist",
}, new object[] { idlist,
});
			Invoke<System.String>("GetFullName",p, onSuccess);
		}
	}
}
