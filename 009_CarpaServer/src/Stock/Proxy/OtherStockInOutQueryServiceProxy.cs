/*
 * Client proxy with no methods of its own; the constructor hands the base page proxy the path of
 * the matching server service.
 */
namespace CarpaServer.Stock.Proxy {
    #region OtherStockInOutQueryServiceProxy
    /// <summary>
    /// OtherStockInOutQuery
    /// </summary>
    public class OtherStockInOutQueryServiceProxy : Carpa.Net.PageServiceProxy {
        public OtherStockInOutQueryServiceProxy() : base("CarpaServer/CarpaServer.Stock.OtherStockInOutQueryService.ajax") {}
    }
    #endregion

}
