/*
 * Proxy bound to the queryPerformanceDistributionline service path; it declares no calls of its
 * own.
 */
namespace CarpaServer.Account.Proxy{
  public class queryPerformanceDistributionlineServiceProxy : Carpa.Net.PageServiceProxy {
  public queryPerformanceDistributionlineServiceProxy() : base("CarpaServer/CarpaServer.Account.queryPerformanceDistributionlineService.ajax") {}
  }
}
