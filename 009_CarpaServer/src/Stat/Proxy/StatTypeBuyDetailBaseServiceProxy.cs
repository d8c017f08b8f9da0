/*
 * Proxy bound to the StatTypeBuyDetailBase service path; it declares no calls of its own.
 */
namespace CarpaServer.Stat.Proxy{
  public class StatTypeBuyDetailBaseServiceProxy : Carpa.Net.PageServiceProxy {
  public StatTypeBuyDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypeBuyDetailBaseService.ajax") {}
  }
}
