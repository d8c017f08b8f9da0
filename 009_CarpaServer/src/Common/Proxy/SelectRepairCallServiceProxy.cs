/*
 * Binds PageServiceProxy to the SelectRepairCallService ajax path and adds no calls.
 */
namespace CarpaServer.Common.Proxy    
{    
    public class SelectRepairCallServiceProxy: Carpa.Net.PageServiceProxy { public SelectRepairCallServiceProxy(): base("CarpaServer/CarpaServer.Common.SelectRepairCallService.ajax") {} }
}    
