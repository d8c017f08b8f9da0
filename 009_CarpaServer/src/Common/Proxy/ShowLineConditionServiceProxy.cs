/*
 * Binds PageServiceProxy to the ShowLineConditionService ajax path and adds no calls.
 */
namespace CarpaServer.Common.Proxy    
{    
    public class ShowLineConditionServiceProxy: Carpa.Net.PageServiceProxy { public ShowLineConditionServiceProxy(): base("CarpaServer/CarpaServer.Common.ShowLineConditionService.ajax") {} }
}    
