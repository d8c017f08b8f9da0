/*
 * Proxy carrying only the car-use fee total query service path, with no calls declared.
 */
namespace CarpaServer.CarMgr.Proxy {
    
    
    public class CarUseFeeTotalQueryServiceProxy : Carpa.Net.PageServiceProxy {
        
        public CarUseFeeTotalQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.CarMgr.CarUseFeeTotalQueryService.ajax") {
        }
    }
}
