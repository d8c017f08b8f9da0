/*
 * Proxy bound to the repair operation type chart query service path, with no methods.
 */
namespace CarpaServer.QP.Repair.Proxy
{
    public class RepairOperationTypeQueryChartServiceProxy : Carpa.Net.PageServiceProxy
    {
        public RepairOperationTypeQueryChartServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.RepairOperationTypeQueryChartService.ajax") {}
    }
}
