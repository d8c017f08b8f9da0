/*
 * Binds the inherited PageServiceProxy to the SalePlan CarpaPage1Service address string and adds
 * no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SalePlan.Proxy
{
    public class CarpaPage1ServiceProxy : PageServiceProxy
    {
        public CarpaPage1ServiceProxy()
            : base("CarpaServer/CarpaServer.SalePlan.CarpaPage1Service.ajax")
        {
        }
    }
}
