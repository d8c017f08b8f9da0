/*
 * Proxy for the SalePlanBillQueryService .ajax path; all three of its calls are callback-only and
 * send the caller's hash under the key data.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SalePlan.Proxy
{
	public class SalePlanBillQueryServiceProxy : PageServiceProxy
	{
		public SalePlanBillQueryServiceProxy() : base( "CarpaServer/CarpaServer.SalePlan.SalePlanBillQueryService.ajax")
        {}
	    public void CheckBillState(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
	    {
	        base.Invoke( "CheckBillState", new HashObject( "data" ,  data ) , onSuccess, null);
	    }
	
	    public void DoDelete(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
	    {
	        base.Invoke( "DoDelete", new HashObject( "data" ,  data ) , onSuccess, null);
	    }
	
	    /// <summary>
	    /// Two pairs are packed, so the HashObject arguments read key, value, key, value: data,
	    /// data, newState, newState.
	    /// </summary>
	    public void SetAduitState(IHashObject data,int newState, WebServiceSucceedEventHandler<int> onSuccess)
	    {
	        base.Invoke( "SetAduitState", new HashObject( "data" ,  data ,  "newState" ,  newState ) , onSuccess, null);
	    }
	
	
	}
}
