/*
 * Adds one callback call to a page service proxy, which sends an object and reports a bool result.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ColModifyEmailServiceProxy : PageServiceProxy
	{
		public BBS_ColModifyEmailServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_ColModifyEmailService.ajax")
		{}
		public void BBSEmail(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] paramKeys=new string[]{"obj"};
			object[] paramValues=new object[]{obj};
			// obj is sent as the only parameter, keyed "obj", and the bool result goes to
			// onSuccess.
			base.Invoke<bool>("BBSEmail",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
	}
}
