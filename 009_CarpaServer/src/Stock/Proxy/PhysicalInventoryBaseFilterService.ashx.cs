/*
 * Only passes a fixed remote service path to the base proxy constructor.
 */
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
  public class PhysicalInventoryBaseFilterServiceProxy : PageServiceProxy {
    public PhysicalInventoryBaseFilterServiceProxy() : base("CarpaServer/CarpaServer.Stock.PhysicalInventoryBaseFilterService.ajax") { }
  }
}
