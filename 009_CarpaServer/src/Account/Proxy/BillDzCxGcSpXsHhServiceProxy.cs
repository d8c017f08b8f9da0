/*
 * Binds PageServiceProxy to the BillDzCxGcSpXsHhService ajax path and adds no calls.
 */
namespace CarpaServer.Account.Proxy    
{    
    public class BillDzCxGcSpXsHhServiceProxy: Carpa.Net.PageServiceProxy { public BillDzCxGcSpXsHhServiceProxy(): base("CarpaServer/CarpaServer.Account.BillDzCxGcSpXsHhService.ajax") {} }
}    
