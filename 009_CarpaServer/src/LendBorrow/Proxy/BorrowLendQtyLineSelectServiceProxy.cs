/*
 * Binds the base proxy to the LendBorrow BorrowLendQtyLineSelectService path; no operations are
 * declared here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy {
  [IgnoreServiceProxy]
  public class BorrowLendQtyLineSelectServiceProxy : PageServiceProxy {
    public BorrowLendQtyLineSelectServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendQtyLineSelectService.ajax") { }
  }
}
