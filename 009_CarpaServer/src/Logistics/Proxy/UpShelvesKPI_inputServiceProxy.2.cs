/*
 * Binds the base proxy to the Logistics UpShelvesKPI_inputService path; no operations are declared
 * here.
 */
using Carpa.Collections;
using Carpa.Net;
using Carpa.JSON;

namespace CarpaServer.Logistics.Proxy {
	[IgnoreServiceProxy]
  public class UpShelvesKPI_inputServiceProxy : PageServiceProxy {
    public UpShelvesKPI_inputServiceProxy() : base("CarpaServer/CarpaServer.Logistics.UpShelvesKPI_inputService.ajax") { }
  }
}
