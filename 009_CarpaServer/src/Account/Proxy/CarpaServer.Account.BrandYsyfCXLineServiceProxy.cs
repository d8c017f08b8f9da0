/*
 * Three constructor-only proxies, each bound to a different ajax path in the Account area; none of
 * them adds a method.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Account.BrandYsyfCXLineServicePage
    /// </summary>
    public class BrandYsyfCXLineServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds to the BrandYsyfCXLineService path.
        /// </summary>
        public BrandYsyfCXLineServiceProxy() : base("CarpaServer/CarpaServer.Account.BrandYsyfCXLineService.ajax")
        {
        }
    }
    /// <summary>
    /// 页面类:CarpaServer.Account.BrandYsyfCXDetailsServicePage
    /// </summary>
    public class BrandYsyfCXDetailsServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Only the path differs from the class above; it points at BrandYsyfCXDetailsService.
        /// </summary>
        public BrandYsyfCXDetailsServiceProxy() : base("CarpaServer/CarpaServer.Account.BrandYsyfCXDetailsService.ajax")
        {
        }
    }
    /// <summary>
    /// 页面类:CarpaServer.Account.AcCheckItemsDetailServicePage
    /// </summary>
    public class AcCheckItemsDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Bound to the AcCheckItemsDetailService path, with no calls declared.
        /// </summary>
        public AcCheckItemsDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.AcCheckItemsDetailService.ajax")
        {
        }
    }
}
