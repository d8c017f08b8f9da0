/*
 * Adds no methods; the constructor just hands the multi-employee selector service path to the base
 * proxy.
 */
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class MultiEmployeeSelectorServiceProxy : PageServiceProxy
    {
        public MultiEmployeeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.MultiEmployeeSelectorService.ajax")
        {
        }
    }
}
