/*
 * Only sets the remote service path; no call methods are declared here.
 */
using Carpa.Net;

namespace CarpaServer.Stat.Proxy {
  public class SendGoodsStatPtypeDetailServiceProxy : PageServiceProxy {
    public SendGoodsStatPtypeDetailServiceProxy() : base("CarpaServer/CarpaServer.Stat.SendGoodsStatPtypeDetailService.ajax") { }
  }
}
