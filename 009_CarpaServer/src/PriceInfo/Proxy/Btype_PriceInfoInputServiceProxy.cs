/*
 * Proxy bound to the unit price info input service path, with no methods.
 */
namespace CarpaServer.PriceInfo.Proxy
{
    public class Btype_PriceInfoInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public Btype_PriceInfoInputServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.Btype_PriceInfoInputService.ajax") {}
    }
}
