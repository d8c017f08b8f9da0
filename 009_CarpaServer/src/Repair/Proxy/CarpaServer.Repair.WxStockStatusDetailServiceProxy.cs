/*
 * Three constructor-only proxies in the Repair namespace, each bound to its own ajax path; none
 * adds a call.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Repair.WxStockStatusDetailServicePage
    /// </summary>
    public class WxStockStatusDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Bound to the WxStockStatusDetailService path.
        /// </summary>
        public WxStockStatusDetailServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxStockStatusDetailService.ajax")
        {
        }
    }
	/// <summary>
    /// 页面类:CarpaServer.Repair.WxBxInputServicePage
    /// </summary>
    public class WxBxInputServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Same shape as the class above; only the path, WxBxInputService, differs.
        /// </summary>
        public WxBxInputServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxBxInputService.ajax")
        {
        }
    }
    /// <summary>
    /// 页面类:CarpaServer.Repair.SxDzInputServicePage
    /// </summary>
    public class SxDzInputServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Bound to the SxDzInputService path, with no methods.
        /// </summary>
        public SxDzInputServiceProxy() : base("CarpaServer/CarpaServer.Repair.SxDzInputService.ajax")
        {
        }
    }
}
