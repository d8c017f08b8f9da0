/*
 * Proxy for the car yearly inspection alert input service; it passes its path to the base class
 * and adds no calls.
 */
namespace CarpaServer.QP.Repair.Proxy {
    
    
    /// <summary>
    /// 车辆年检预警 业务接口
    /// </summary>
    public class CarYearCheckAlermInputServiceProxy : Carpa.Net.PageServiceProxy {
        
        public CarYearCheckAlermInputServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Repair.CarYearCheckAlermInputService.ajax") {
        }
    }
}
