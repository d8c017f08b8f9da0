/*
 * Proxy for the WebShop DztRegFormService .ajax path; GetDZTUrl sends an int tag and yields a
 * string, either to onSuccess or as a direct return value.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WebShop.Proxy
{
	public class DztRegFormServiceProxy : PageServiceProxy
	{
		public DztRegFormServiceProxy() : base( "CarpaServer/CarpaServer.WebShop.DztRegFormService.ajax")
        {}
	    public void GetDZTUrl(int tag, WebServiceSucceedEventHandler<string> onSuccess)
	    {
	        base.Invoke( "GetDZTUrl", new HashObject( "tag" ,  tag ) , onSuccess, null);
	    }
	
	    public string GetDZTUrl(int tag)
	    {
	        return base.Invoke< string>( "GetDZTUrl", new HashObject( "tag" ,  tag ) );
	    }
	
	
	}
}
