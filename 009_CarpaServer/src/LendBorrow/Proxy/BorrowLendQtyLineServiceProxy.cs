/*
 * Binds a page proxy to the BorrowLendQtyLineService ajax path and adds no calls of its own.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy {
    public class BorrowLendQtyLineServiceProxy : PageServiceProxy {
        public BorrowLendQtyLineServiceProxy()
            : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendQtyLineService.ajax") { }
    }
}
