/*
 * Binds PageServiceProxy to the InsurancePtypeDetailService ajax path in the QP.Repair namespace
 * and adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
    public class InsurancePtypeDetailServiceProxy : PageServiceProxy
    {
        public InsurancePtypeDetailServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.InsurancePtypeDetailService.ajax")
        {
        }
    }
}
