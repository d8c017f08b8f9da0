/*
 * Binds PageServiceProxy to the DwHkFxFbDetailService ajax path and adds no calls.
 */
namespace CarpaServer.Account.Proxy    
{    
    public class DwHkFxFbDetailServiceProxy: Carpa.Net.PageServiceProxy { public DwHkFxFbDetailServiceProxy(): base("CarpaServer/CarpaServer.Account.DwHkFxFbDetailService.ajax") {} }
}    
