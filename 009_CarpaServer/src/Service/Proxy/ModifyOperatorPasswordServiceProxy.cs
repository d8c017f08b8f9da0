using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// Client-side proxy for the operator-password service, with one call that sends a map and
	/// reports a bool.
	/// </summary>
	public class ModifyOperatorPasswordServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ModifyOperatorPasswordServiceProxy() : base("CarpaServer/CarpaServer.Service.ModifyOperatorPasswordService.ajax")
		{
		}
		public void ModifyPassword(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		// The map is sent under "data". The bool result goes to onSuccess, with null as the last
		// argument.
		base.Invoke<bool>("ModifyPassword", new Carpa.Collections.HashObject(new string[] {"data"},new object[] {data}), onSuccess, null);}
	}
}
