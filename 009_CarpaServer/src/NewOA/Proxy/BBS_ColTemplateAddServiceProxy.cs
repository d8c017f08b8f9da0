/*
 * Client-side proxy for the column-template service. It derives from OAUtilsClientServiceProxy
 * rather than PageServiceProxy, and passes its address string to that base constructor.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ColTemplateAddServiceProxy : OAUtilsClientServiceProxy
	{
		public BBS_ColTemplateAddServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColTemplateAddService.ajax")
		{
		}
		public void modifypoewr(System.Collections.IList listObj, Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		// Sends two values in key order "listObj", then "obj". The keys repeat the parameter names
		// and are literals, so renaming a parameter does not change the request.
		base.Invoke<bool>("modifypoewr", new Carpa.Collections.HashObject(new string[] {"listObj","obj"},new object[] {listObj,obj}), onSuccess, null);}
	}
}
