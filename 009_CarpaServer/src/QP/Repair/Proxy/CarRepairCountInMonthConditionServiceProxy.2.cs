/*
 * Proxy holding only the monthly car repair count condition service path; no calls are declared.
 */
namespace CarpaServer.QP.Repair.Proxy {
    
    
    public class CarRepairCountInMonthConditionServiceProxy : Carpa.Net.PageServiceProxy {
        
        public CarRepairCountInMonthConditionServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Repair.CarRepairCountInMonthConditionService.ajax") {
        }
    }
}
