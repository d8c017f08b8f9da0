/*
 * Binds a fixed remote service path; no call methods are declared.
 */
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
  public class NewStockStatusLineServiceProxy : PageServiceProxy {
    public NewStockStatusLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.NewStockStatusLineService.ajax") { }
  }
}
