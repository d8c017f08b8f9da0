/*
 * Only binds a fixed remote service path; the class declares no calls.
 */
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
  public class SysGnUseCountInputServiceProxy : PageServiceProxy {
    public SysGnUseCountInputServiceProxy() : base("CarpaServer/CarpaServer.Service.SysGnUseCountInputService.ajax") { }
  }
}
