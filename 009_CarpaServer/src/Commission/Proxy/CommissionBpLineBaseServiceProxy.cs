/*
 * Client proxy bound to the CommissionBpLineBaseService ajax path; it adds no operations beyond
 * PageServiceProxy's own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Commission.Proxy
{
    public class CommissionBpLineBaseServiceProxy : PageServiceProxy
    {
        public CommissionBpLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Commission.CommissionBpLineBaseService.ajax")
        {
        }
    }
}
