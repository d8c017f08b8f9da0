/*
 * Proxy bound to the opening inventory entry and preview service path, with no remote methods
 * declared here.
 */
namespace CarpaServer.InventoryStatistics.Proxy
{
    /// <summary>
    /// 期初库存录入和期初库存预查看服务类
    /// </summary>
    public class InventoryStatisticsInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public InventoryStatisticsInputServiceProxy() : base("CarpaServer/CarpaServer.InventoryStatistics.InventoryStatisticsInputService.ajax") {}
    }
}
