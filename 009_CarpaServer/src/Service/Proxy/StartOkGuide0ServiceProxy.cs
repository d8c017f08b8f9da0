/*
 * Proxy bound to the StartOkGuide0 service path; it declares no calls of its own.
 */
namespace CarpaServer.Service.Proxy{
  public class StartOkGuide0ServiceProxy: Carpa.Net.PageServiceProxy{
  public StartOkGuide0ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide0Service.ajax") {}

  }
}
