/* 该文件定义服务代理类
 * 保存代理类时系统将自动复制到客户端工程基础类库目录保证URL的正确性
 * 此为框架生成的 Proxy 文件，请在功能系统中使用该文件。
 * 该文件为框架生成，请不要更改这里的类名和方法名称；方法中的参数是可以删除的，是不建议添加或更改的。
 */

using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// Adds no calls to PageServiceProxy. The class only fixes the service path that the base
    /// constructor receives.
    /// </summary>
    public class StockAgeDetailServiceProxy : PageServiceProxy
    {

        public StockAgeDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockAgeDetailService.ajax")
        {

        }
    }
}
