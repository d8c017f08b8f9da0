/*
 * Binds PageServiceProxy to the QueryTypeInputService ajax path and adds no calls.
 */
namespace CarpaServer.Account.Proxy    
{    
    public class QueryTypeInputServiceProxy: Carpa.Net.PageServiceProxy { public QueryTypeInputServiceProxy(): base("CarpaServer/CarpaServer.Account.QueryTypeInputService.ajax") {} }
}    
