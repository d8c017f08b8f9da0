/*
 * Proxy bound to the monthly car repair count service path, with no methods.
 */
namespace CarpaServer.QP.Repair.Proxy
{
    public class CarRepairCountInMonthServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CarRepairCountInMonthServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.CarRepairCountInMonthService.ajax") {}
    }
}
