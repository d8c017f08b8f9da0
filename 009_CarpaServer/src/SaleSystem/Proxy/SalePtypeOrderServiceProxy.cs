/*
 * Same shape as the order list proxy: GetOperationList sends an int opType with a branchId to this
 * proxy's own .ajax address and hands an IList to onSuccess.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class SalePtypeOrderServiceProxy : PageServiceProxy
	{
		public SalePtypeOrderServiceProxy()
			: base("CarpaServer/CarpaServer.SaleSystem.SalePtypeOrderService.ajax")
		{
		}
		
		public void GetOperationList(int opType,
									 string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetOperationList", new HashObject(new string[] { "opType", "branchId" }, new object[] { opType, branchId }), onSuccess, null);
		}
	}
}
