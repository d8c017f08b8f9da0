/*
 * Points the base page proxy at its .ajax address and adds CheckBillStatus, which sends VchCode
 * and vchtype and reports an int.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCenter.Proxy
{
	public class SelectVchTypeServiceProxy : PageServiceProxy
	{
		public SelectVchTypeServiceProxy()
			: base("CarpaServer/CarpaServer.BillCenter.SelectVchTypeService.ajax")
		{
		}
		
		public void CheckBillStatus(int VchCode, string vchtype, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Here the values follow the key array directly instead of being wrapped in an object
			// array.
			base.Invoke<int>("CheckBillStatus", new HashObject(new string[] { "VchCode", "vchtype" }, VchCode, vchtype), onSuccess, null);
		}
	}
}
