using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy {
  /// <summary>
  /// The lend/borrow bill draft query's condition page (BorrowLendBillDraftInputAction): it calls
  /// nothing of its own, as BorrowLendQtyInputServiceProxy.
  /// </summary>
  [IgnoreServiceProxy]
  public class BorrowLendBillDraftInputServiceProxy : PageServiceProxy {
    public BorrowLendBillDraftInputServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendBillDraftInputService.ajax") { }
  }
}
