/*
 * Proxy bound to the unit price info service path, with no methods.
 */
namespace CarpaServer.PriceInfo.Proxy
{
    public class BtypePriceInfoServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BtypePriceInfoServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.BtypePriceInfoService.ajax") {}
    }
}
