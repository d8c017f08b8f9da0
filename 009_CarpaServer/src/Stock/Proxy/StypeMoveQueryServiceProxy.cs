/*
 * Binds PageServiceProxy to the StypeMoveQueryService ajax path, adding no calls.
 */
namespace CarpaServer.Stock.Proxy    
{    
    public class StypeMoveQueryServiceProxy: Carpa.Net.PageServiceProxy { public StypeMoveQueryServiceProxy(): base("CarpaServer/CarpaServer.Stock.StypeMoveQueryService.ajax") {} }
}    
