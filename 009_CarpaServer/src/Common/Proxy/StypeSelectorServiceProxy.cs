/*
 * Binds PageServiceProxy to the StypeSelectorService ajax path, adding no calls.
 */
namespace CarpaServer.Common.Proxy    
{    
    public class StypeSelectorServiceProxy: Carpa.Net.PageServiceProxy { public StypeSelectorServiceProxy(): base("CarpaServer/CarpaServer.Common.StypeSelectorService.ajax") {} }
}    
