/*
 * Binds a page proxy to the TEVoucherSelectorService endpoint and adds no calls beyond those
 * inherited from PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public  class TEVoucherSelectorServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public TEVoucherSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.TEVoucherSelectorService.ajax")
        {

        }
        #endregion
    }
}
