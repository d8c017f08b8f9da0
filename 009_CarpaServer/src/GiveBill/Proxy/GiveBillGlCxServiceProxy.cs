/*
 * Binds PageServiceProxy to the GiveBillGlCxService ajax path, adding no calls.
 */
namespace CarpaServer.GiveBill.Proxy    
{    
    public class GiveBillGlCxServiceProxy: Carpa.Net.PageServiceProxy { public GiveBillGlCxServiceProxy(): base("CarpaServer/CarpaServer.GiveBill.GiveBillGlCxService.ajax") {} }
}    
