/*
 * Sets a fixed remote service path and declares no calls.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
  public class BasicNumberInputServiceProxy : PageServiceProxy {
    public BasicNumberInputServiceProxy() : base("CarpaServer/CarpaServer.Vch.BasicNumberInputService.ajax") { }
  }
}
