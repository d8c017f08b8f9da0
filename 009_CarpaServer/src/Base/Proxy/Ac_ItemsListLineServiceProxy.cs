/*
 * Wraps the remote DoUpdate call on the Ac_ItemsListLineService ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class Ac_ItemsListLineServiceProxy : PageServiceProxy
	{
		public Ac_ItemsListLineServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_ItemsListLineService.ajax")
		{}
		public void DoUpdate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The remote method is named by a string literal, so renaming this C# method leaves
			// the call unchanged.
			Invoke("DoUpdate", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
	}
}
