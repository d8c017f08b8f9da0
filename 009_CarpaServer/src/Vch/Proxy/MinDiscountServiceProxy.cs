/*
 * Binds the base page proxy to the MinDiscountService path and adds no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class MinDiscountServiceProxy : PageServiceProxy
    {
        public MinDiscountServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.MinDiscountService.ajax")
        {
        }
    }
}
