/*
 * Calls GetBtypeCount on the remote ExpressPrintAllSelectService. It sends strStockList as one
 * string and delivers the int count to the callback; there is no blocking form.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class ExpressPrintAllSelectServiceProxy : PageServiceProxy
	{
		public ExpressPrintAllSelectServiceProxy()  : base("CarpaServer/CarpaServer.Vch.ExpressPrintAllSelectService.ajax")
		{
		}

		public void GetBtypeCount(string strStockList, WebServiceSucceedEventHandler<int> onSuccess)
		{
			var method = "GetBtypeCount";
			base.Invoke<int>(method, new HashObject(new []{"strStockList"}, new object[]{strStockList}), onSuccess, null);
		}
	}
}
