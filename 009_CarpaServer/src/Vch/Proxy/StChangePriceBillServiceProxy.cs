/*
 * Proxy derived from GoodsBillServiceProxy, bound to the StChangePriceBill service path and adding
 * no calls of its own.
 */
namespace CarpaServer.Vch.Proxy {
  public class StChangePriceBillServiceProxy : GoodsBillServiceProxy {
    public StChangePriceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.StChangePriceBillService.ajax") {}
  }
}
