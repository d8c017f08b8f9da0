/*
 * Client proxy for the BBS_ColTemplateSetupPersonalService endpoint: the constructor hands the
 * path to the OAUtilsClientServiceProxy base, and the class adds one asynchronous call.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ColTemplateSetupPersonalServiceProxy : OAUtilsClientServiceProxy
	{
		public BBS_ColTemplateSetupPersonalServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColTemplateSetupPersonalService.ajax"){}
		public void modifypoewr(System.Collections.IList listObj, Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Both arguments travel in one HashObject keyed "listObj" and "obj", and the bool
			// result reaches the caller only through onSuccess.
			base.Invoke<bool>("modifypoewr", new Carpa.Collections.HashObject(new string[]{"listObj", "obj"}, new object[]{listObj, obj}), onSuccess, null);
		}
	}
}
