using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Lanvato.Proxy {
    /// <summary>
    /// 品牌商品录入服务
    /// </summary>
    public class LanvatoCommodityInputServiceProxy : PageServiceProxy {

        /// <summary>
        /// 品牌商品录入服务
        /// </summary>
        public LanvatoCommodityInputServiceProxy(): base("CarpaServer/CarpaServer.Lanvato.LanvatoCommodityInputService.ajax") {
        }
    }
}
//END OF FILE
