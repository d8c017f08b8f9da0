/*
 * Points the base page proxy at its .ajax address and adds Delete, which sends one posid string
 * and reports a bool through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
	public class PosListServiceProxy : PageServiceProxy
	{
		public PosListServiceProxy()
			: base("CarpaServer/CarpaServer.Pos.PosListService.ajax")
		{
		}
		
		public void Delete(string posid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
            base.Invoke<bool>("Delete", new HashObject(new string[] { "posid" }, posid), onSuccess, null);
		}
	}
}
