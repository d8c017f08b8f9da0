/*
 * Ties this proxy to one remote service path and adds no methods.
 */
using Carpa.Net;

namespace CarpaServer.Stat.Proxy {
  public class SendGoodsStatPtypeLineServiceProxy : PageServiceProxy {
    public SendGoodsStatPtypeLineServiceProxy() : base("CarpaServer/CarpaServer.Stat.SendGoodsStatPtypeLineService.ajax") { }
  }
}
