/*
 * Requests an operation list by type and branch from the USaleDistributeForDetailService. It uses
 * the same method name and keys as UQuerySaleStatusServiceProxy, but a different endpoint.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class USaleDistributeForDetailServiceProxy : PageServiceProxy
	{
		public USaleDistributeForDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.USaleDistributeForDetailService.ajax"){}
		
		public void GetOperationList(string opType, string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetOperationList", new HashObject(new string[]{"opType", "branchId"}, new object[]{opType, branchId}), onSuccess, null);
		}
	}
}
