/*
 * Client-side proxy bound to the CarpaServer.Account.EmployeeProfitReportForDetailService.ajax
 * address. It adds no methods beyond what PageServiceProxy provides.
 */
namespace CarpaServer.Account.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class EmployeeProfitReportForDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        public EmployeeProfitReportForDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.Account.EmployeeProfitReportForDetailService.ajax") {
        }
    }
}
