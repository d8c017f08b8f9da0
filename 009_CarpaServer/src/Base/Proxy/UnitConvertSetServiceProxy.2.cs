/*
 * Binds a page proxy to the UnitConvertSetService ajax endpoint. It declares no service calls, so
 * callers use only what PageServiceProxy provides.
 */
namespace CarpaServer.Base.Proxy
{
    using Carpa.Net.Security;
    using Carpa.Net;
    using Carpa.Silverlight.Remoting.Convert;
    using Carpa.Silverlight.Remoting;
	using Carpa;
	using Carpa.Collections;

    public class UnitConvertSetServiceProxy:PageServiceProxy
    {
        public UnitConvertSetServiceProxy(): base("CarpaServer/CarpaServer.Base.UnitConvertSetService.ajax")
        {
                
        }
    
    }
} 
