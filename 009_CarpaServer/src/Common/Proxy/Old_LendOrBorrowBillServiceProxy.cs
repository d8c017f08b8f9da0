/*
 * Client-side proxy that only binds to its server endpoint path and declares no remote calls.
 */
namespace CarpaServer.Common.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public class Old_LendOrBorrowBillServiceProxy : PageServiceProxy {
        
        public Old_LendOrBorrowBillServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.Old_LendOrBorrowBillService.ajax") {
        }
    }
}
