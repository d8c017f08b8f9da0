/*
 * Binds a fixed remote service path and declares no calls.
 */
using Carpa.Net;

namespace CarpaServer.Stat.Proxy {
  public class SendGoodsStatListServiceProxy : PageServiceProxy {
    public SendGoodsStatListServiceProxy() : base("CarpaServer/CarpaServer.Stat.SendGoodsStatListService.ajax") { }
  }
}
