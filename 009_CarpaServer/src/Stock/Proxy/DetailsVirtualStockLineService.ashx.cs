/*
 * Sets the remote service path; the class declares no call methods.
 */
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
  public class DetailsVirtualStockLineServiceProxy : PageServiceProxy {
    public DetailsVirtualStockLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.DetailsVirtualStockLineService.ajax") { }
  }
}
