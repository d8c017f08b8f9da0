/*
 * Client proxy bound to the WMS ShowBillBaseInfoService ajax path, declaring only the constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WMS.BillSync.Proxy
{
	public class ShowBillBaseInfoServiceProxy : PageServiceProxy
	{
		public ShowBillBaseInfoServiceProxy():
			base("CarpaServer/CarpaServer.WMS.BillSync.ShowBillBaseInfoService.ajax")
		{
		}
	}
}
