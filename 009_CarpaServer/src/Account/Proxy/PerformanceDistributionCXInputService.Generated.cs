using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// 职员对应的顾问/营销统计“职员对应的顾问/营销统计公共后台服务类”类。<br />
    /// </summary>
    public class PerformanceDistributionCXInputServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 PerformanceDistributionCXInputServiceProxy 类型的新实例。<br />
        /// </summary>
        public PerformanceDistributionCXInputServiceProxy()
            : base("CarpaServer/CarpaServer.Account.PerformanceDistributionCXInputService.ajax")
        {
        }

        #endregion

        #region 方法

        #endregion

    }

}
