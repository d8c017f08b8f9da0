/*
 * Proxy bound to the promotion activity selector service path, with no remote methods defined
 * here.
 */
namespace CarpaServer.ReportSelectorBase.Proxy
{
    /// <summary>
    /// 促销活动选择器服务
    /// </summary>
    public class SalePlanSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SalePlanSelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.SalePlanSelectorService.ajax") {}
    }
}
