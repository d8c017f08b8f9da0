/*
 * Proxy for the Stock.PanDian PrepareService .ajax path, offering PdPrepare as a callback form and
 * as a form that returns the IHashObject result directly.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.PanDian.Proxy
{
	public class PrepareServiceProxy : PageServiceProxy
	{
		public PrepareServiceProxy() : base( "CarpaServer/CarpaServer.Stock.PanDian.PrepareService.ajax")
        {}
	    public void PdPrepare(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess)
	    {
	        // The key is Params, capitalised like the parameter.
	        base.Invoke( "PdPrepare", new HashObject( "Params" ,  Params ) , onSuccess, null);
	    }
	
	    public IHashObject PdPrepare(IHashObject Params)
	    {
	        return base.Invoke< IHashObject>( "PdPrepare", new HashObject( "Params" ,  Params ) );
	    }
	
	}
}
