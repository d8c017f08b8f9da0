/*
 * Ties a page service proxy to its server path; no calls are declared here.
 */
namespace CarpaServer.QP.Repair.Proxy
{
    public class RepairOperationTypeQueryServiceProxy : Carpa.Net.PageServiceProxy
    {
        public RepairOperationTypeQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.RepairOperationTypeQueryService.ajax") { }
    }
}
