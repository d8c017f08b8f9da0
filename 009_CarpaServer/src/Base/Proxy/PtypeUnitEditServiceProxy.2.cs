/*
 * Calls the server's doSave action through the PtypeUnitEditService ajax endpoint, which is passed
 * to the base proxy. The caller's data object is sent under the single key "data".
 */
namespace CarpaServer.Base.Proxy
{
    using Carpa.Net.Security;
    using Carpa.Net;
    using Carpa.Silverlight.Remoting.Convert;
    using Carpa.Silverlight.Remoting;
	using Carpa;
	using Carpa.Collections;

    public class PtypeUnitEditServiceProxy:PageServiceProxy
    {
        public PtypeUnitEditServiceProxy(): base("CarpaServer/CarpaServer.Base.PtypeUnitEditService.ajax")
        {
                
        }
    
        public void doSave(IHashObject data,WebServiceSucceedEventHandler onSuccess)
        {

            // No failure handler is given here, so only the onSuccess callback is supplied to the
            // call.
            base.Invoke("doSave",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
    }
} 
