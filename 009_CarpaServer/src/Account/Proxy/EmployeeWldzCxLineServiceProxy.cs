/*
 * Binds PageServiceProxy to the EmployeeWldzCxLineService ajax path and adds no calls.
 */
namespace CarpaServer.Account.Proxy    
{    
    public class EmployeeWldzCxLineServiceProxy: Carpa.Net.PageServiceProxy { public EmployeeWldzCxLineServiceProxy(): base("CarpaServer/CarpaServer.Account.EmployeeWldzCxLineService.ajax") {} }
}    
