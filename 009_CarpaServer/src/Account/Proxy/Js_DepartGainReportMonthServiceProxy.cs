/*
 * Binds the department gain monthly report service path; it declares no operations.
 */
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class Js_DepartGainReportMonthServiceProxy : PageServiceProxy
    {
        public Js_DepartGainReportMonthServiceProxy()
        :base ("CarpaServer/CarpaServer.Account.Js_DepartGainReportMonthService.ajax") 
        {
        }
    }
}
