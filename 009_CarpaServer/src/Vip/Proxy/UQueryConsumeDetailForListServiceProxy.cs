/*
 * Client proxy for a server page service; it adds no methods and only binds its base class to the
 * matching .ajax path.
 */
namespace CarpaServer.Vip.Proxy {
    #region UQueryConsumeDetailForListServiceProxy
    /// <summary>
    /// 会员消费明细列表查询
    /// </summary>
    public class UQueryConsumeDetailForListServiceProxy : Carpa.Net.PageServiceProxy {
        public UQueryConsumeDetailForListServiceProxy() : base("CarpaServer/CarpaServer.Vip.UQueryConsumeDetailForListService.ajax") {}
    }
    #endregion

}
