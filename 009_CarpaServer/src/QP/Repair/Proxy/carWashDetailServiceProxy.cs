/*
 * PageServiceProxy subclass bound to the carWashDetailService path; it declares no remote calls of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
    public class carWashDetailServiceProxy : PageServiceProxy
    {
        public carWashDetailServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.carWashDetailService.ajax")
        {
        }
    }
}
