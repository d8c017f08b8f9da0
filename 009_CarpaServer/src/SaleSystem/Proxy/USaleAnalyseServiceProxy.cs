/*
 * Points the base page proxy at its .ajax address. GetOperationList sends opType and branchId and
 * hands an IList to onSuccess.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class USaleAnalyseServiceProxy : PageServiceProxy
	{
		public USaleAnalyseServiceProxy()
			: base("CarpaServer/CarpaServer.SaleSystem.USaleAnalyseService.ajax")
		{
		}
		
		/// <summary>
		/// opType is a string here, where the SaleSystem order proxies take an int.
		/// </summary>
		public void GetOperationList(string opType, 
									 string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetOperationList", new HashObject(new string[] { "opType", "branchId" }, new object[] { opType, branchId }), onSuccess, null);
		}
	}
}
