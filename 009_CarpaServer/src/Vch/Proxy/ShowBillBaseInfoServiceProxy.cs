/*
 * Client proxy with no methods of its own; constructing it only points the base class at the
 * server service path.
 */
namespace CarpaServer.vch.Proxy {
    #region ShowBillBaseInfoServiceProxy
    /// <summary>
    /// ShowBillBaseInfo
    /// </summary>
    public class ShowBillBaseInfoServiceProxy : Carpa.Net.PageServiceProxy {
        public ShowBillBaseInfoServiceProxy() : base("CarpaServer/CarpaServer.vch.ShowBillBaseInfoService.ajax") {}
    }
    #endregion

}
