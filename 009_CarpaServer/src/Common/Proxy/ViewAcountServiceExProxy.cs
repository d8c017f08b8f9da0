/*
 * Proxy for the ViewAcountServiceEx service that passes its path to the base class and adds no
 * calls.
 */
namespace CarpaServer.Common.Proxy {
    
    
    /// <summary>
    /// account业务接口
    /// </summary>
    public class ViewAcountServiceExProxy : Carpa.Net.PageServiceProxy {
        
        public ViewAcountServiceExProxy() : 
                base("CarpaServer/CarpaServer.Common.ViewAcountServiceEx.ajax") {
        }
    }
}
