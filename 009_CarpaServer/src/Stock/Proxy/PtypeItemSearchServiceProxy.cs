/*
 * Binds PageServiceProxy to the PtypeItemSearchService ajax path and adds no calls.
 */
namespace CarpaServer.Stock.Proxy    
{    
    public class PtypeItemSearchServiceProxy: Carpa.Net.PageServiceProxy { public PtypeItemSearchServiceProxy(): base("CarpaServer/CarpaServer.Stock.PtypeItemSearchService.ajax") {} }
}    
