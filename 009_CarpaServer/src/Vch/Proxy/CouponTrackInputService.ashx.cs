/*
 * Only binds a fixed remote service path; no calls are declared.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
  public class CouponTrackInputServiceProxy : PageServiceProxy {
    public CouponTrackInputServiceProxy() : base("CarpaServer/CarpaServer.Vch.CouponTrackInputService.ajax") { }
  }
}
