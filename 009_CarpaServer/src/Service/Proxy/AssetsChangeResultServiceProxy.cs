/*
 * Proxy bound to the asset change result service path, with no methods.
 */
namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 变动结果
    /// </summary>
    public class AssetsChangeResultServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AssetsChangeResultServiceProxy() : base("CarpaServer/CarpaServer.Service.AssetsChangeResultService.ajax") {}
    }
}
