/*
 * Binds the base proxy to the LendBorrow BorrowLendQtyListService path; no operations are declared
 * here.
 */
using Carpa.Collections;
using Carpa.Net;
using Carpa.JSON;

namespace CarpaServer.LendBorrow.Proxy {
	[IgnoreServiceProxy]
  public class BorrowLendQtyListServiceProxy : PageServiceProxy {
    public BorrowLendQtyListServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendQtyListService.ajax") { }
  }
}
