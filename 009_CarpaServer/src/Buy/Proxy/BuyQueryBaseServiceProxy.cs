namespace CarpaServer.Buy.Proxy    
{    
    /// <summary>
    /// The Buy namespace segment carries into the endpoint path as "CarpaServer.Buy".
    /// </summary>
    public class BuyQueryBaseServiceProxy: Carpa.Net.PageServiceProxy { public BuyQueryBaseServiceProxy(): base("CarpaServer/CarpaServer.Buy.BuyQueryBaseService.ajax") {} }
}    
