/*
 * Client proxy for a server page service; it defines no methods and only passes the matching .ajax
 * path to its base class.
 */
namespace CarpaServer.SaleSystem.Proxy {
    #region UQrySaleListPDetailServiceProxy
    /// <summary>
    /// 促销执行单查询
    /// </summary>
    public class UQrySaleListPDetailServiceProxy : Carpa.Net.PageServiceProxy {
        public UQrySaleListPDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQrySaleListPDetailService.ajax") {}
    }
    #endregion

}
