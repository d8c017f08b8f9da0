/*
 * Proxy bound to the RepairEmployeeAnsiInput service path; it declares no calls of its own.
 */
namespace CarpaServer.QP.Repair.Proxy{
  public class RepairEmployeeAnsiInputServiceProxy : Carpa.Net.PageServiceProxy {
  public RepairEmployeeAnsiInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.RepairEmployeeAnsiInputService.ajax") {}
  }
}
