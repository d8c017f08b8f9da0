/*
 * Requests an operation list by type and branch from the UQuerySaleStatusService. The reply is an
 * untyped IList that is handed to the callback.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class UQuerySaleStatusServiceProxy : PageServiceProxy
	{
		public UQuerySaleStatusServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQuerySaleStatusService.ajax"){}
		
		public void GetOperationList(string opType, string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetOperationList", new HashObject(new string[]{"opType", "branchId"}, new object[]{opType, branchId}), onSuccess, null);
		}
	}
}
