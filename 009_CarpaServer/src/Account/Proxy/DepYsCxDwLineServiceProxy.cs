/*
 * Binds PageServiceProxy to the DepYsCxDwLineService ajax path, adding no calls.
 */
namespace CarpaServer.Account.Proxy    
{    
    public class DepYsCxDwLineServiceProxy: Carpa.Net.PageServiceProxy { public DepYsCxDwLineServiceProxy(): base("CarpaServer/CarpaServer.Account.DepYsCxDwLineService.ajax") {} }
}    
