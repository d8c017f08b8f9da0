/*
 * Proxy for the UQuerySaleStatusForDetailService .ajax path with one callback call,
 * GetOperationList, sending opType and branchId and receiving an IList.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class UQuerySaleStatusForDetailServiceProxy : PageServiceProxy
	{
		public UQuerySaleStatusForDetailServiceProxy() : base( "CarpaServer/CarpaServer.SaleSystem.UQuerySaleStatusForDetailService.ajax")
        {}
	    /// <summary>
	    /// Unlike the SalePtypeOrderList proxy's call of the same name, opType travels as a string
	    /// here.
	    /// </summary>
	    public void GetOperationList(string opType,string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
	    {
	        base.Invoke( "GetOperationList", new HashObject( "opType" ,  opType ,  "branchId" ,  branchId ) , onSuccess, null);
	    }
	
	
	}
}
