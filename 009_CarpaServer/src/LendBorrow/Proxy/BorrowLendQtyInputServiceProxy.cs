/*
 * Binds the base proxy to the LendBorrow BorrowLendQtyInputService path; no operations are
 * declared here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy {
  [IgnoreServiceProxy]
  public class BorrowLendQtyInputServiceProxy : PageServiceProxy {
    public BorrowLendQtyInputServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendQtyInputService.ajax") { }
  }
}
