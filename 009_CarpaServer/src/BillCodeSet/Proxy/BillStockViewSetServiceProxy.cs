/*
 * Calls ModifyStatus on the BillStockViewSetService with four strings and an int, and gives the
 * int reply to the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCodeSet.Proxy
{
	public class BillStockViewSetServiceProxy : PageServiceProxy
	{
		public BillStockViewSetServiceProxy() : base("CarpaServer/CarpaServer.BillCodeSet.BillStockViewSetService.ajax"){}
		
		public void ModifyStatus(string flag, string vchtype, string vchgroupname, string columnname, int i, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The int i goes into the map boxed, under the one-letter key i.
			Invoke<int>("ModifyStatus", new HashObject(new string[]{"flag", "vchtype", "vchgroupname", "columnname", "i"}, new object[]{flag, vchtype, vchgroupname, columnname, i}), onSuccess, null);
		}
	}
}
