/*
 * Binds a PageServiceProxy to the AuxiliaryUnitConvertSetService path and defines no calls of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class AuxiliaryUnitConvertSetServiceProxy : PageServiceProxy
    {
        public AuxiliaryUnitConvertSetServiceProxy():
            base("CarpaServer/CarpaServer.Base.AuxiliaryUnitConvertSetService.ajax")
		{
		}
    }
}
