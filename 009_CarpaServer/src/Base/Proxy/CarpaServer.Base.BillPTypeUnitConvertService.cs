using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// 在信息库 《商品信息设置》 启用多单位情况下单据中商品单位换算服务！
    /// </summary>
    public class BillPTypeUnitConvertServiceProxy : PageServiceProxy {

        /// <summary>
        /// 在信息库 《商品信息设置》 启用多单位情况下单据中商品单位换算服务！
        /// </summary>
        public BillPTypeUnitConvertServiceProxy(): base("CarpaServer/CarpaServer.Base.BillPTypeUnitConvertService.ajax") {
        }
    }
}
//END OF FILE
