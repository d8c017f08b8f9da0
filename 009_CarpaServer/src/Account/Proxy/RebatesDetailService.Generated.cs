using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// 返利详情（包括扣款记录和折扣记录）“返利详情公共服务类”类。<br />
    /// </summary>
    public class RebatesDetailServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 RebatesDetailServiceProxy 类型的新实例。<br />
        /// </summary>
        public RebatesDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Account.RebatesDetailService.ajax")
        {
        }

        #endregion

        #region 方法

        #endregion

    }

}
