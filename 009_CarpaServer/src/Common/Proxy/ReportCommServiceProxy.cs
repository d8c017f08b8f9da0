/*
 * Client proxy bound to the ReportCommService ajax path; it declares no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class ReportCommServiceProxy : PageServiceProxy
    {
        public ReportCommServiceProxy() : base("CarpaServer/CarpaServer.Common.ReportCommService.ajax")
        {
        }
    }
}
