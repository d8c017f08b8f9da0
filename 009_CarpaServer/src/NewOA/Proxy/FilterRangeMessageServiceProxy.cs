/*
 * Proxy bound to the range message filter service path, with no methods.
 */
namespace CarpaServer.NewOA.Proxy
{
    public class FilterRangeMessageServiceProxy : Carpa.Net.PageServiceProxy
    {
        public FilterRangeMessageServiceProxy() : base("CarpaServer/CarpaServer.NewOA.FilterRangeMessageService.ajax") {}
    }
}
