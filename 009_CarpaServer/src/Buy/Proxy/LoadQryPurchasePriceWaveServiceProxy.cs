/*
 * Client proxy with no methods of its own; its constructor only points the base page proxy at the
 * matching server .ajax path.
 */
namespace CarpaServer.Buy.Proxy {
    #region LoadQryPurchasePriceWaveServiceProxy
    /// <summary>
    /// 采购价格走势
    /// </summary>
    public class LoadQryPurchasePriceWaveServiceProxy : Carpa.Net.PageServiceProxy {
        public LoadQryPurchasePriceWaveServiceProxy() : base("CarpaServer/CarpaServer.Buy.LoadQryPurchasePriceWaveService.ajax") {}
    }
    #endregion

}
