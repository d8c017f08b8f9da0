namespace CarpaServer.Common.Proxy    
{    
    /// <summary>
    /// Endpoint follows the same namespace-plus-class-name path rule as the others.
    /// </summary>
    public class BaseFilterRangePtypeServiceProxy: Carpa.Net.PageServiceProxy { public BaseFilterRangePtypeServiceProxy(): base("CarpaServer/CarpaServer.Common.BaseFilterRangePtypeService.ajax") {} }
}    
