/*
 * Binds a PageServiceProxy to the BorrowLendQtyListService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.LendBorrow.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class BorrowLendQtyListServiceProxy : PageServiceProxy {
        
        public BorrowLendQtyListServiceProxy() : 
                base("CarpaServer/CarpaServer.LendBorrow.BorrowLendQtyListService.ajax") {
            }
    }
}
