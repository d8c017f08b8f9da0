/*
 * Client proxy adding no remote methods; constructing it only binds the base class to the service
 * path.
 */
namespace CarpaServer.Report.Proxy {
    #region StockAgeDetailServiceProxy
    /// <summary>
    /// 库存账龄
    /// </summary>
    public class StockAgeDetailServiceProxy : Carpa.Net.PageServiceProxy {
        public StockAgeDetailServiceProxy() : base("CarpaServer/CarpaServer.Report.StockAgeDetailService.ajax") {}
    }
    #endregion

}
