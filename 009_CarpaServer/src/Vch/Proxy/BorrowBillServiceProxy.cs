/*
 * Derives from GoodsBillServiceProxy, handing it the BorrowBill service path and adding no calls.
 */
namespace CarpaServer.Vch.Proxy {
  public class BorrowBillServiceProxy : GoodsBillServiceProxy {
    public BorrowBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BorrowBillService.ajax") {}
  }
}
