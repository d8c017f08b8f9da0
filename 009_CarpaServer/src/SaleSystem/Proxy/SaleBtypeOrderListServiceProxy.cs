/*
 * Points the base page proxy at its .ajax address and adds GetOperationList, which sends an int
 * opType and a branchId and hands an IList to onSuccess.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class SaleBtypeOrderListServiceProxy : PageServiceProxy
	{
		public SaleBtypeOrderListServiceProxy()
			: base("CarpaServer/CarpaServer.SaleSystem.SaleBtypeOrderListService.ajax")
		{
		}
		
		public void GetOperationList(int opType,
									string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetOperationList", new HashObject(new string[] { "opType", "branchId" }, new object[] { opType, branchId }), onSuccess, null);
		}
	}
}
