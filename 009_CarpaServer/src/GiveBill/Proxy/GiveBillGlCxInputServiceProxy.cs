/*
 * Binds PageServiceProxy to the GiveBillGlCxInputService ajax path and adds no calls.
 */
namespace CarpaServer.GiveBill.Proxy    
{    
    public class GiveBillGlCxInputServiceProxy: Carpa.Net.PageServiceProxy { public GiveBillGlCxInputServiceProxy(): base("CarpaServer/CarpaServer.GiveBill.GiveBillGlCxInputService.ajax") {} }
}    
