/*
 * Proxy bound to the PTypeBzqCxPcGz service path; it declares no calls of its own.
 */
namespace CarpaServer.Stock.Proxy{
  public class PTypeBzqCxPcGzServiceProxy: Carpa.Net.PageServiceProxy{
  public PTypeBzqCxPcGzServiceProxy() : base("CarpaServer/CarpaServer.Stock.PTypeBzqCxPcGzService.ajax") {}
  }
}
