/*
 * Proxy for the BillPrintSetService .ajax path with one callback-only call, doOk, which sends the
 * whole obj hash and hands a string result to onSuccess.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCodeSet.Proxy
{
	public class BillPrintSetServiceProxy : PageServiceProxy
	{
		public BillPrintSetServiceProxy() : base( "CarpaServer/CarpaServer.BillCodeSet.BillPrintSetService.ajax")
        {}
	    public void doOk(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
	    {
	        base.Invoke( "doOk", new HashObject( "obj" ,  obj ) , onSuccess, null);
	    }
	
	
	}
}
