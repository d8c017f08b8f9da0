/*
 * Proxy bound to the date selection service path; it declares no remote calls of its own.
 */
namespace CarpaServer.CarMgr.Proxy
{
    /// <summary>
    /// 选择日期时间只服务
    /// </summary>
    public class SelectDateServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SelectDateServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.SelectDateService.ajax") {}
    }
}
