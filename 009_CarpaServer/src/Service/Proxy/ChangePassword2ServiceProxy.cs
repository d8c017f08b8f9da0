/*
 * Proxy for the ChangePassword2Service .ajax path; UpdatePassword sends typeid and password as
 * given in one HashObject and reports a bool through onSuccess.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	public class ChangePassword2ServiceProxy : PageServiceProxy
	{
		public ChangePassword2ServiceProxy() : base( "CarpaServer/CarpaServer.Service.ChangePassword2Service.ajax")
        {}
	    public void UpdatePassword(string typeid,string password, WebServiceSucceedEventHandler<bool> onSuccess)
	    {
	        base.Invoke( "UpdatePassword", new HashObject( "typeid" ,  typeid ,  "password" ,  password ) , onSuccess, null);
	    }
	
	
	}
}
