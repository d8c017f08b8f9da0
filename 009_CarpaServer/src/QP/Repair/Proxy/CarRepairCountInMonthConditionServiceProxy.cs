/*
 * Proxy bound to the monthly car repair count condition service path, with no methods.
 */
namespace CarpaServer.QP.Repair.Proxy
{
    public class CarRepairCountInMonthConditionServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CarRepairCountInMonthConditionServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.CarRepairCountInMonthConditionService.ajax") {}
    }
}
