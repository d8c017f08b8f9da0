/*
 * Proxy for the vch VchServiceUtils_ServiceMethod .ajax path; its one call,
 * GetVchTypeFromModuleId, sends ModuleId and yields a string by callback or by direct return.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.vch.Proxy
{
	public class VchServiceUtils_ServiceMethodProxy : PageServiceProxy
	{
		/// <summary>
		/// The namespace and the path both use lower-case vch, as written.
		/// </summary>
		public VchServiceUtils_ServiceMethodProxy() : base( "CarpaServer/CarpaServer.vch.VchServiceUtils_ServiceMethod.ajax")
        {}
	    public void GetVchTypeFromModuleId(string ModuleId, WebServiceSucceedEventHandler<string> onSuccess)
	    {
	        base.Invoke( "GetVchTypeFromModuleId", new HashObject( "ModuleId" ,  ModuleId ) , onSuccess, null);
	    }
	
	    public string GetVchTypeFromModuleId(string ModuleId)
	    {
	        return base.Invoke< string>( "GetVchTypeFromModuleId", new HashObject( "ModuleId" ,  ModuleId ) );
	    }
	
	
	}
}
