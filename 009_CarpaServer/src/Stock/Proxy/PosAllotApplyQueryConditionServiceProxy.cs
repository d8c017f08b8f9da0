using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Stock.PosAllotApplyQueryConditionService
    /// </summary>
    public class PosAllotApplyQueryConditionServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public PosAllotApplyQueryConditionServiceProxy() : base("CarpaServer/CarpaServer.Stock.PosAllotApplyQueryConditionService.ajax")
        {
        }
    }
}
