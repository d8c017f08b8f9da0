/*
 * Adds a single callback-style remote call to a page service proxy tied to one ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	public class ArApCx_DetailServiceProxy : PageServiceProxy
	{
		public ArApCx_DetailServiceProxy():base("CarpaServer/CarpaServer.Account.ArApCx_DetailService.ajax")
		{}
		public void GetPreArApTotal(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string[] paramKeys=new string[]{"data"};
			object[] paramValues=new object[]{data};
			// The caller's data object is sent as the only parameter, keyed "data", and the
			// IHashObject result reaches onSuccess.
			base.Invoke<IHashObject>("GetPreArApTotal",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
	}
}
