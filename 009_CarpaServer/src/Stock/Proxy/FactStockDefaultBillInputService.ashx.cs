/*
 * Fixes the remote service path only; there are no methods besides the constructor.
 */
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
  public class FactStockDefaultBillInputServiceProxy : PageServiceProxy {
    public FactStockDefaultBillInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStockDefaultBillInputService.ajax") { }
  }
}
