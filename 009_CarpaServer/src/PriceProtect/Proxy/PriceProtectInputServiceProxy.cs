/*
 * Proxy bound to the price protection input service path, with no methods.
 */
namespace CarpaServer.PriceProtect.Proxy
{
    public class PriceProtectInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceProtectInputServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.PriceProtectInputService.ajax") {}
        
    }
}
