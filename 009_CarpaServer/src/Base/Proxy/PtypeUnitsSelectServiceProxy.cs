/*
 * Wraps the remote doDel call on the PtypeUnitsSelectService ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class PtypeUnitsSelectServiceProxy : PageServiceProxy
	{
		public PtypeUnitsSelectServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeUnitsSelectService.ajax")
		{}
		public void doDel(int id, WebServiceSucceedEventHandler onSuccess)
		{
			// id is boxed into the values array, and the non-generic handler declares no result
			// type.
			Invoke("doDel", new HashObject(new string[]{"id"}, new object[]{id}), onSuccess);
			
		}
	}
}
