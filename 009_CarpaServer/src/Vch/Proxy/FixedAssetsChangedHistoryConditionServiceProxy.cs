using System.Diagnostics.CodeAnalysis;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 功能节点名:"固定资产变动历史记录窗体"
    /// 自定义的WebSevice调用代理类。
    /// </summary>
    public class FixedAssetsChangedHistoryConditionServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 初始化一个FixedAssetsChangedHistoryConditionServiceProxy类实例。
        ///!</summary>
        public FixedAssetsChangedHistoryConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FixedAssetsChangedHistoryConditionService.ajax")
        {
        }
    }
}
