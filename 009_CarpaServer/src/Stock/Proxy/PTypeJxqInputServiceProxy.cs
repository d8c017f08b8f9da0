/* 进销存商品月结录入
 * 交易系统->进销存库存插件->进销存商品月结录入服务端
 */

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
    /// <summary>
    /// Declares no operations; its only content is the PTypeJxqInputService endpoint path passed to
    /// the base constructor.
    /// </summary>
    public class PTypeJxqInputServiceProxy : Carpa.Net.PageServiceProxy {
        public PTypeJxqInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PTypeJxqInputService.ajax") {
        }
    }
}
