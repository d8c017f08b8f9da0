using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// 期初单据查询 查询参数设置
    /// </summary>
    public class BeginningBillQueryConditionServiceProxy : PageServiceProxy {

        /// <summary>
        /// 期初单据查询 查询参数设置
        /// </summary>
        public BeginningBillQueryConditionServiceProxy(): base("CarpaServer/CarpaServer.Base.BeginningBillQueryConditionService.ajax") {
        }
    }
}
//END OF FILE
