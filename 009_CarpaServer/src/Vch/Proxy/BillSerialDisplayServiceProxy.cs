/*
 * Proxy bound to the BillSerialDisplay service path; it declares no calls of its own.
 */
namespace CarpaServer.Vch.Proxy{
  public class BillSerialDisplayServiceProxy : Carpa.Net.PageServiceProxy {
  public BillSerialDisplayServiceProxy() : base("CarpaServer/CarpaServer.Vch.BillSerialDisplayService.ajax") {}
  }
}
