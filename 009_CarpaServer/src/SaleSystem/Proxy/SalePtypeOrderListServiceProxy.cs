/*
 * Proxy for the SalePtypeOrderListService .ajax path with one callback call, GetOperationList,
 * sending opType and branchId and receiving an IList.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class SalePtypeOrderListServiceProxy : PageServiceProxy
	{
		public SalePtypeOrderListServiceProxy() : base( "CarpaServer/CarpaServer.SaleSystem.SalePtypeOrderListService.ajax")
        {}
	    /// <summary>
	    /// Here opType travels as an int.
	    /// </summary>
	    public void GetOperationList(int opType,string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
	    {
	        base.Invoke( "GetOperationList", new HashObject( "opType" ,  opType ,  "branchId" ,  branchId ) , onSuccess, null);
	    }
	
	
	}
}
